/*
 * Represents one block slot in a floor row and builds its visible shapes from GamePool. A solid or
 * disappearing bottom sits centred on the slot, and left or right walls sit 0.4 to the side and 1
 * up. Each CreatItem call on a floor with a nonzero index may also add a coin, and ChangeShapeType
 * swaps a solid bottom for a disappearing one. Items must sit under a GameFloor, which sits under
 * a GameRegion.
 */
using UnityEngine;
public class GameItem : MonoBehaviour
{
    public float width;
    private ItemShape Bottom;
   public ItemShape disBottom;
    public ItemShape Right;
    public ItemShape Left;
    public ItemShape disRight;
    public ItemShape disLeft;

    public int index;

    private void Awake()
    {
        // Fixed at 1 in Awake; GameFloor reads it right after Instantiate to space the row.
        width = 1;
    }

    public void SetPosition(Transform parent, Vector3 pos,int index)
    {
        this.index = index;
        transform.SetParent(parent);
        transform.localPosition = pos;
    }

    /// <summary>
    /// 构建实心块
    /// </summary>
    public ItemShape CreatItem(ItemShape.ShapeType type)
    {
        // Types not handled below leave shape null, but the coin check still runs.
        ItemShape shape = null;
        if (type == ItemShape.ShapeType.Bottom)
        {
            shape = GamePool.SpawnBottom(this).GetComponent<ItemShape>();
            shape.SetParentPos(transform, Vector3.zero);
            Bottom = shape;
        }
        else if (type == ItemShape.ShapeType.Bottom_Disappear)
        {
           shape = GamePool.SpawnBottomDisappear(this).GetComponent<ItemShape>();
            shape.SetParentPos(transform, Vector3.zero);
            disBottom = shape;
        }
        else if (type == ItemShape.ShapeType.Left)
        {
            shape = GamePool.SpawnLeft(this).GetComponent<ItemShape>();
            Vector3 pos = new Vector3(-0.4f, 1f);
            shape.SetParentPos(transform,pos);
            Left = shape;
        }
        else if (type == ItemShape.ShapeType.Left_Disappear)
        {
            shape = GamePool.SpawnLeftDisappear(this).GetComponent<ItemShape>();
            Vector3 pos = new Vector3(-0.4f, 1f);
            shape.SetParentPos(transform, pos);
            disLeft = shape;
        }
        else if (type == ItemShape.ShapeType.Right)
        {
           shape = GamePool.SpawnRight(this).GetComponent<ItemShape>();
            Vector3 pos = new Vector3(0.4f, 1f);
            shape.SetParentPos(transform, pos);
            Right = shape;
        }
        else if (type == ItemShape.ShapeType.Right_Disappear)
        {
            shape = GamePool.SpawnRightDisappear(this).GetComponent<ItemShape>();
            Vector3 pos = new Vector3(0.4f, 1f);
            shape.SetParentPos(transform, pos);
            disRight = shape;
        }

        // The floor's index must already be set; floor 0 never gets coins.
        if(transform.parent.GetComponent<GameFloor>().index !=0)
        {
            CreatCoin();
        }
        return shape;
    }
    
    public void ChangeShapeType(ItemShape.ShapeType type)
    {
        // Only Bottom_Disappear is handled, and only when a solid bottom exists; other types and
        // items with no bottom are left alone.
        if(type == ItemShape.ShapeType.Bottom_Disappear)
        {
            if (Bottom != null)
            {
                Destroy(Bottom.gameObject);
                // Destroy waits for the end of the frame, so the block is let go here and
                // CreatCoin puts no coin on the disappearing block.
                Bottom = null;
                CreatItem(ItemShape.ShapeType.Bottom_Disappear);
            }
        }
    }

    public void CreatCoin()
    {
        // Coins go only on an active solid bottom, with a 2% chance per call. They never go on the
        // last floor of the region whose number equals the map's endNumber.
        if(Bottom!=null && Bottom.gameObject.activeSelf==true)
        {
            GameRegion region = transform.parent.parent.GetComponent<GameRegion>();
            int curNumber = region.number;
            if(GameRoot.Instance.gameMap.endNumber==curNumber  &&transform.parent.GetComponent<GameFloor>()== region.arr_Child[region.arr_Child.Length-1])
            {
                return;
            }
            float value = Random.value;
            if (value < 0.02f)
            {
                GameCoin coin = GamePool.SpawnGameCoin(this);
                coin.transform.SetParent(transform);
                coin.transform.localPosition = Vector3.up;
                GameRoot.Instance.gameCoinList.Add(coin);
            }
        }

    }
}
