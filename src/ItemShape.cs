/*
 * Switches a map item shape between three child looks, S1, S2 and S3, according to the current map
 * style, and drives how it disappears. Bottom shapes sink out of view while a pooled falling
 * effect spawns, and reset methods bring shapes back to rest or reactivate them.
 */
using DG.Tweening;
using UnityEngine;

public class ItemShape : MonoBehaviour
{
    public enum ShapeType
    {
        Bottom = 0,
        Bottom_Disappear = 1,
        Left = 2,
        Left_Disappear = 3,
        Right = 4,
        Right_Disappear = 5
    }

    public ShapeType type;
    public GameObject s1;
    public GameObject s2;
    public GameObject s3;

    private Tweener tw_bt;

    private void Awake()
    {
        Init();
    }

    private void Start()
    {
    }
   
    /// <summary>
    /// Expects children named S1, S2 and S3; Find returns null otherwise, and reading .gameObject
    /// then throws.
    /// </summary>
    private void Init()
    {
        s1 = transform.Find("S1").gameObject;
        s2 = transform.Find("S2").gameObject;
        s3 = transform.Find("S3").gameObject;
    }

    public void SetStyle()
    {
        switch (GameRoot.Instance.curStyle)
        {
            case MapStyleType.Style1:
                s1.SetActive(true);
                s2.SetActive(false);
                s3.SetActive(false);
                break;

            case MapStyleType.Style2:
                s1.SetActive(false);
                s2.SetActive(true);
                s3.SetActive(false);
                break;

            case MapStyleType.Style3:
                s1.SetActive(false);
                s2.SetActive(false);
                s3.SetActive(true);
                break;

            // A style not listed leaves the children as they were.
            default:
                break;
        }
        // Needs the grandparent to carry a GameFloor; otherwise GetComponent returns null and
        // reading end throws.
        if (transform.parent.parent.GetComponent<GameFloor>().end)
        {
            print("xxxxxxxxxxxxxxxxxxx");
        }
       
    }

    public void SetParentPos(Transform parent, Vector3 pos)
    {
        transform.parent = parent;
        transform.localPosition = pos;
        // The style is applied at placement, so it follows curStyle at that moment.
        SetStyle();
    }

    public void BottomDisappearAnimation()
    {
        // While a tween is running, further calls return at once, so the sink starts only once.
        if (tw_bt != null)
        {
            return;
        }
        DD.DDDelay.DelayCall(0.5f, () => { GamePool.Spawn_地图掉落(this); });
        // Sinks to local y -20 over 5 seconds after a 0.4 s delay; the effect spawns at 0.5 s,
        // just after the sink begins.
        tw_bt=transform.DOLocalMoveY(-20, 5).SetDelay(0.4f).OnComplete(()=> {
            tw_bt.Kill();
            tw_bt = null;
        });
       
    }

    public void DisBottomReSet()
    {
        if (tw_bt!=null)
        {
            tw_bt.Kill();
            tw_bt = null;
        }
        transform.localPosition = Vector3.zero;
    }

    public void DisRightReset()
    {
        if (!this.gameObject.activeSelf)
            this.gameObject.SetActive(true);
    }

    public void DisLeftReset()
    {
        if (!this.gameObject.activeSelf)
            this.gameObject.SetActive(true);
    }

    public void s1s2s3SetNoActive()
    {
        s1.SetActive(false);
        s2.SetActive(false);
        s3.SetActive(false);
    }
}
