/*
 * Drives the main game camera through a small state machine. Init sets the camera's height and a
 * depth that depends on screen shape, and caches the player; curState then picks how FixedUpdate
 * moves the camera. FOLLOW_H chases the player sideways according to the region's direction,
 * FOLLOW_V eases toward CenterPos, and FOLLOW_TARGET glides to a point set by FollowTarget and
 * then starts the run. FOLLOW_PLANE, handled in Update, holds a fixed offset from a transform. The
 * lastPos and curPos fields carry positions between steps, and both Reset methods clear them.
 */
using UnityEngine;
public enum Follow
{
    NONE,
    FOLLOW_H,
    FOLLOW_V,
    FOLLOW_PLANE,
    FOLLOW_TARGET,
}
public class DALTELIO_Camera : MonoBehaviour
{
    public GamePlayer player;
    /// <summary>
    /// Only SetDepth writes these, so Init must run before any follow mode or Reset, or both stay
    /// 0.
    /// </summary>
    float high,depth;
    public Camera cam;
    public bool follow;
    public Follow curState = Follow.FOLLOW_V;
    public float lastPosY,curPosY;
    public float lastPosX, curPosX;
    public Vector3 CenterPos;
    public Vector3 target;
    public float length;
    public Vector3 dir;
    void Awake()
    {
        cam = GetComponent<Camera>();
    }
    // Use this for initialization
    void Start()
    {
    }

    public void SetDepth()
    {
        float baseDepth = -34.5098f;
        // Depth shrinks as the screen widens: 1080x1920 gives aspect 0.5625, power 0.6375 and
        // depth about -22.0.
        float power = 1.2f - (float)Screen.width / Screen.height;
        depth = baseDepth * power;


        high = 1.5f;


        transform.position = new Vector3(0, high, depth);
    }

    public void Init()
    {
        SetDepth();
        player = GameRoot.Instance.player;
    }

    void FixedUpdate()
    {
        if (curState==Follow.NONE)
        {
            return;
        }
        if (curState == Follow.FOLLOW_H)
        {
            if (player.curGameregion.data.dirtype == DIR.LEFT)
            {
                if (player.CurDir == PlayerDir.TOTHERIGHT)
                {
                    return;
                }
                // This local shadows the target field, so horizontal following never disturbs a
                // destination set by FollowTarget.
                Vector3 target = new Vector3(player.transform.position.x, player.transform.position.y, depth);
                curPosX = target.x;
                // On a region's first floor the camera always eases 10% toward the player; on
                // later floors it moves only when the new x is not behind the last camera x in the
                // region's direction.
                if (player.curGameFloor == player.curGameregion.arr_Child[0])
                {
                    transform.position = Vector3.Lerp(transform.position, target, 0.1f);
                }
                else
                {
                   //当区域往左走时，如果不是第一块地板，当垂直方向不提升时，水平方向不该改变
                   if(lastPosX < curPosX)
                    {
                        return;
                    }
                    else
                    {
                        transform.position = Vector3.Lerp(transform.position, target, 0.1f);

                    }
                }   
            }
            else if (player.curGameregion.data.dirtype == DIR.RIGHT)
            {
                if (player.CurDir == PlayerDir.TOTHELEFT)
                {
                    return;
                }
                Vector3 target = new Vector3(player.transform.position.x, player.transform.position.y, depth);
                curPosX = target.x;
                if (player.curGameFloor == player.curGameregion.arr_Child[0])
                {
                    transform.position = Vector3.Lerp(transform.position, target, 0.1f);
                }
                else
                {
                    //当区域往右走时，如果不是第一块地板，当垂直方向不提升时，水平方向不该改变
                    if (lastPosX > curPosX)
                    {
                        return;
                    }
                    else
                    {
                        transform.position = Vector3.Lerp(transform.position, target, 0.1f);

                    }
                }
            }
            // Every early return skips this, so lastPosX keeps the camera x from the last step
            // that was not held back.
            lastPosX = transform.position.x;
        }
        else if (curState == Follow.FOLLOW_V)
        {
            if (player.curState == PlayerState.state_FailDrop)
            {
                return;
            }
            Vector3 target = new Vector3(CenterPos.x, CenterPos.y + high, depth);
            curPosY = target.y;
            transform.position = Vector3.Lerp(transform.position, target, 0.02f);
            lastPosY = transform.position.y;
        }
        else if(curState == Follow.FOLLOW_TARGET)
        {
            // Each step moves length*fixedDeltaTime along dir, so the trip takes about one second
            // of fixed steps, and arrival is declared once less than one step remains. curState is
            // not changed here.
            if (Vector3.Distance(target, transform.position) < length * Time.fixedDeltaTime)
            {
                UpdateLastPosY();
                player.Run();
                GameRoot.Instance.CurGameState = GameState.GAME;
                return;
            }
            transform.Translate(dir * length * Time.fixedDeltaTime);
        }
    }

    public void UpdateLastPosY()
    {
        lastPosY = transform.position.y;
    }
   

    private Vector3 plane_delta;
    private Transform plane;
    void Update()
    {
        if (curState == Follow.FOLLOW_PLANE)
        {
            // Runs in Update rather than FixedUpdate and re-applies the offset captured by
            // FollowPlane(Transform), so the camera keeps its pose relative to the plane every
            // frame.
            transform.position = plane.transform.position + plane_delta;
        }
    }

    public void FollowPlane()
    {

    }

    public Vector3 GetCenter(Vector3 pos)
    {
        return pos;
    }
    public void Reset()
    {
        transform.position = new Vector3(0, high, depth);
        curPosY = 0;
        lastPosY = 0;
        lastPosX = 0;
        curPosX = 0;
    }

    /// <summary>
    /// Clears the position trackers like Reset but leaves the camera where it is.
    /// </summary>
    public void Reset_SavePlayer()
    {
        curPosY = 0;
        lastPosY = 0;
        lastPosX = 0;
        curPosX =0;
    }
    public void FollowTarget(Vector3 pos)
    {
        // Raises the point by high and replaces its z with depth. length is the whole distance, so
        // FixedUpdate covers it as a speed per second.
        pos = new Vector3(pos.x, pos.y + high,pos.z);
        target = new Vector3(pos.x, pos.y, depth);
        Vector3 v = target - transform.position;
        dir = v.normalized;
        length = v.magnitude;
        curState = Follow.FOLLOW_TARGET;
    }

    public void FollowPlane(Transform _plane)
    {
        curState = Follow.FOLLOW_PLANE;
        plane = _plane;
        plane_delta = transform.position - plane.transform.position;
    }
}
