/*
 * Flies a plane in a straight line to a point one unit above a given position, then hands the
 * player over to it. SetTarget fixes the goal, direction and distance and tilts the plane toward
 * the goal. FixedUpdate moves it, spins it and slows it in proportion to the distance left. Within
 * 1.5 units and above the goal, it places and restarts the player once, then speeds up and
 * destroys itself after a delay.
 */
using UnityEngine;
using DG.Tweening;

public class GamePlane : MonoBehaviour
{
    // 经测试，此处应该同时操作玩家与Plane，保证他们在同一个层级
    Vector3 target;
    bool setTarget;
    bool success;

    Vector3 dir;
    float angle;
    DG.Tweening.Tweener tw_rotate;

    // 用于匀速运动
    float length;
    float speedDelta;
    float speed = 40;
    private Vector3 rotate = Vector3.zero;
    float timer;
    float alltime;

    bool startRotate = true;    // 避免角色与飞机不统一的问题
    bool slowDown = true;

    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        if (setTarget)
        {
            transform.position += dir * speed * Time.fixedDeltaTime;

            if (tw_rotate == null && startRotate)
            {
                transform.Rotate(Vector3.up, Time.fixedDeltaTime * 180);
            }

            float remaining = Vector3.Distance(transform.position, target);
            float fraction = remaining / length;

            // Speed scales with the share of the trip still left: halfway, 40 * 0.5 = 20. Once
            // speed falls to 5 or below it is no longer updated, so the plane keeps its last small
            // speed instead of reaching zero.
            if (speed > 5 && slowDown)
            {
                speed = 40 * fraction;
            }

            if (Vector3.Distance(transform.position, target) < 1.5f)
            {
                // 到达目的地 融合为一体
                if (transform.position.y > target.y)
                {
                    // success makes the hand-off run once, even though the plane stays in range
                    // for several steps. The y check means a plane climbing from below must first
                    // pass the goal height.
                    if (success == false)
                    {
                        startRotate = false;
                        speed = 0;
                        success = true;
                        GameRoot.Instance.CurGameState = GameState.GAME;      // 使用飞行棋的时候是处于记录状态(GAMERECORD)
                        // The goal is pos plus one up, so the player lands at pos.y + 0.1. For
                        // pos.y = 10 the goal is 11, the player goes to 10.1, and curFloor becomes
                        // (int)(11 * 0.5) = 5.
                        GameRoot.Instance.player.transform.position = new Vector3(target.x, target.y - 1, 0) + Vector3.up * 0.1f;
                        GameRoot.Instance.player.model.SetActive(true);
                        GameRoot.Instance.player.ps.gameObject.SetActive(true);
                        GameRoot.Instance.player.RayUpdateData();
                        GameRoot.Instance.player.curFloor = (int)(target.y * 0.5f);
                        GameRoot.Instance.player.Run();

                        // After this delay the plane flies on past the goal at speed 10, spinning,
                        // with no slowdown, until the second delayed call destroys it.
                        DD.DDDelay.DelayCall(1, () =>
                        {
                            speed = 10;
                            startRotate = true;
                            slowDown = false;
                        });

                        DD.DDDelay.DelayCall(3, () =>
                        {
                            Destroy(gameObject);
                        });
                    }
                }
            }
        }
    }

    public void SetTarget(Vector3 pos)
    {
        target = pos + Vector3.up;
        setTarget = true;
        // 计算方向
        dir = (target - transform.position).normalized;

        // 计算当前方向与上方向的夹角
        angle = AngleGet(dir, Vector3.up);
        // Folds the angle into 0 to 90 degrees, and rightward travel later makes it negative. For
        // dir (0.71, 0.71) the angle is 45, which becomes -45. For (-0.71, 0.71) it is 315, folded
        // to 45. For (0.71, -0.71) it is 135, folded to 45, which becomes -45.
        angle = Mathf.Abs(angle);
        if (angle < 90)
        {

        }
        else if (angle < 180)
        {
            angle = 180 - angle;
        }
        else
        {
            angle = (360 - angle);
        }

        if (dir.x > 0)
        {
            angle = -angle;
        }
        tw_rotate = transform.DORotate(new Vector3(0, 0, angle), 0.25f)
            .OnComplete(() =>
            {
                tw_rotate.Kill();
                tw_rotate = null;
            });

        // 匀速运动
        length = Vector3.Distance(transform.position, target);
        speedDelta = speed / length;
    }

    float AngleGet(Vector3 from, Vector3 to)
    {
        if (Vector3.Cross(from, to).z > 0)
        {
            return Vector3.Angle(from, to);
        }
        else
        {
            return 360 - Vector3.Angle(from, to);
        }
    }
}
