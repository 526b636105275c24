/*
 * Builds one horizontal row of GameItem blocks centred on the floor's position. Level layout code
 * then shapes it: it makes blocks solid, puts walls or disappearing walls at the ends, hides
 * blocks or changes their type. Init derives a floor index from height, and on a nonzero multiple
 * of ten it places one GameNumber for the parent GameRegion.
 */
using UnityEngine;
public class GameFloor : MonoBehaviour
{
    public GameItem[] arrItem;

    public int index;
    public bool end;
    public ItemShape left;
    public ItemShape right;
    [HideInInspector]
    public bool existGameMan;
    [HideInInspector]
    public GameRunningMan human;


    // Use this for initialization
    void Start()
    {
    }
    public void SetIndex()
    {
        // The cast truncates y before integer division by 2: y 21.7 gives 21/2 = 10, a nonzero
        // multiple of 10, so a level number is created.
        index = (int)transform.position.y / 2;
        if (index %10==0 && index !=0)
        {
            CreatLevelNumber(index);
        }
    }


    public void CreatLevelNumber(int count)
    {
        
        // A region shows at most one number, so only the first qualifying floor in it gets one.
        // The floor's parent must carry a GameRegion.
        if (transform.parent.GetComponent<GameRegion>().yellowNumber == null)
        {
            GameNumber number = Instantiate(GameRoot.Instance.gameNumber_prefab, transform);
            number.Init(count);
            number.transform.localPosition = Vector3.up * 0.6f + Vector3.forward;
            transform.parent.GetComponent<GameRegion>().yellowNumber = number;
        }
    }
    
    public void Init(Vector3 position, int length)
    {
        transform.localPosition = position;
        // SetIndex runs before any item is created because GameItem.CreatItem reads this floor's
        // index to decide on coins.
        SetIndex();
        arrItem = new GameItem[length];
        for (int i = 0; i < length; i++)
        {
            GameItem item = Instantiate(GameRoot.Instance.gameItem_prebfa);
            float width = item.width;
            // Centres the row on the floor: with length 3 and width 1 the x positions are -1, 0
            // and 1.
            Vector3 pos = new Vector3(-length*0.5f * width+width*0.5f+width * i, 0, 0);
            item.SetPosition(transform, pos,i);
            item.CreatItem(ItemShape.ShapeType.Bottom);
            arrItem[i] = item;
        }
    }

    /// <summary>
    /// Lays out the same row but gives the items no shape; shapes are added later through Creat,
    /// Close or ChangeType.
    /// </summary>
    public void Init(Vector3 position, int length,bool empty)
    {
        transform.localPosition = position;
        SetIndex();
        arrItem = new GameItem[length];
        for (int i = 0; i < length; i++)
        {
            GameItem item = Instantiate(GameRoot.Instance.gameItem_prebfa);
            float width = item.width;
            Vector3 pos = new Vector3(-length * 0.5f * width + width * 0.5f + width * i, 0, 0);
            item.SetPosition(transform, pos, i);
            arrItem[i] = item;
        }
    }

    public void Creat(int index, ItemShape.ShapeType type)
    {
        arrItem[index].CreatItem(type);
    }

   

    /// <summary>
    /// Puts wall shapes on the first and last items and keeps them in left and right; arrItem must
    /// not be empty.
    /// </summary>
    public void Close()
    {
        Close_Left();
        Close_Right();
    }
    public void Close_Left(int index = 0)
    {
        left = arrItem[index].CreatItem(ItemShape.ShapeType.Left);
    }

    public void Close_Left_Dis(int index = 0)
    {
        left = arrItem[index].CreatItem(ItemShape.ShapeType.Left_Disappear);
    }

    public void Close_Right()
    {
        int length = arrItem.Length;
        right = arrItem[length - 1].CreatItem(ItemShape.ShapeType.Right);
    }

    public void Close_Right_Dis()
    {
        int length = arrItem.Length;
        right = arrItem[length - 1].CreatItem(ItemShape.ShapeType.Right_Disappear);
    }

    public void SetItemNoActive(int index)
    {
        arrItem[index].gameObject.SetActive(false);
    }

    /// <summary>
    /// Indexes are matched by scanning instead of being used directly, so out-of-range values are
    /// ignored and duplicates are harmless. A single int argument binds to the overload above,
    /// which indexes arrItem directly.
    /// </summary>
    public void SetItemNoActive(params int[] indexArr)
    {
        for(int i=0;i<indexArr.Length;i++)
        {
            for(int j=0;j<arrItem.Length;j++)
            {
                if(j == indexArr[i])
                {
                    arrItem[j].gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Hides items by scaling them to zero while leaving them active, unlike SetItemNoActive.
    /// </summary>
    public void SetScale0(params int[] indexArr)
    {
        for (int i = 0; i < indexArr.Length; i++)
        {
            for (int j = 0; j < arrItem.Length; j++)
            {
                if (j == indexArr[i])
                {
                    arrItem[j].transform.localScale = Vector3.zero;
                }
            }
        }
    }
    public void Close(int index, ItemShape.ShapeType type)
    {
        arrItem[index].CreatItem(type);
    }

    public void ChangeType(ItemShape.ShapeType type, params int[] indexArr)
    {
        for(int i=0;i<indexArr.Length;i++)
        {
            for(int j=0;j<arrItem.Length;j++)
            {
                if(j == indexArr[i])
                {
                    arrItem[j].ChangeShapeType(type);
                }
            }
        }
    }
}
