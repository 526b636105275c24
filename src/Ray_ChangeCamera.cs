/*
 * Each frame while player.raySwitch is on, casts a ray along player.rayGround.dir against layer
 * 10, climbs from the hit collider to its GameFloor and GameRegion, and sets the game camera's
 * follow mode and center from them. Vertical regions switch to FOLLOW_V and center on the region's
 * x, shifted by half the floor's item count for a LEFT or RIGHT region's first floor. Horizontal
 * regions switch back to FOLLOW_V only on their last two floors and otherwise select FOLLOW_H. The
 * exception is the first floor when the player is heading inward, which leaves the camera
 * untouched.
 */
using UnityEngine;

public class Ray_ChangeCamera : MonoBehaviour {

    GamePlayer player;

    Ray ray_down;
    RaycastHit hit_down;
    bool result_down;


    void Awake()
    {
        player = GetComponent<GamePlayer>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!player.raySwitch)
        {
            return;
        }
        // The origin is lifted rayHigh above the player's position; length also comes from
        // rayGround, and the mask 1 << 10 limits hits to layer 10.
        ray_down = new Ray(transform.position + Vector3.up * player.rayHigh, player.rayGround.dir);
        result_down = Physics.Raycast(ray_down, out hit_down, player.rayGround.length, 1 << 10);
        if (result_down)
        {
            var hitTransform = hit_down.transform;
            if (hitTransform != null)
            {
                // Requires the hit collider's grandparent to carry a GameFloor; the region is then
                // read from that floor's direct parent.
                GameFloor gameFloor = hitTransform.parent.parent.GetComponent<GameFloor>();
                GameRegion gameRegion = gameFloor.transform.parent.GetComponent<GameRegion>();
                if (gameRegion != null)
                {
                    if (gameRegion.hvType == HV.VERTICAL)
                    {
                        GameRoot.Instance.gameCam.curState = Follow.FOLLOW_V;

                        Vector3 v3 = gameFloor.transform.position;
                        // The target keeps the floor's y, takes the region's x, and flattens z to
                        // 0.
                        v3 = new Vector3(gameRegion.transform.position.x, v3.y, 0);
                        // A MID region always centers on the region's x and skips the first-floor
                        // shift below.
                        if (gameRegion.dirType == DIR.MID)
                        {
                            GameRoot.Instance.gameCam.CenterPos = v3;
                            return;
                        }
                        // Only a region's first floor is shifted. Example: a floor at x=4 with 6
                        // items gives x = 4 + 6*0.5 = 7 in a LEFT region and 4 - 3 = 1 in a RIGHT
                        // region; other dir types keep x=4.
                        if (gameRegion.arr_Child[0] == gameFloor)
                        {
                            float temp = gameFloor.transform.position.x;
                            int tempLength = gameFloor.arrItem.Length;
                            if (gameRegion.dirType == DIR.LEFT)
                            {
                                temp += tempLength * 0.5f;
                            }
                            else if (gameRegion.dirType == DIR.RIGHT)
                            {
                                temp -= tempLength * 0.5f;
                            }
                            v3 = new Vector3(temp, v3.y, 0);
                            GameRoot.Instance.gameCam.CenterPos = v3;
                        }
                        else
                        {
                            // Later floors center on the floor position as is, including its z.
                            GameRoot.Instance.gameCam.CenterPos = gameFloor.transform.position;
                        }
                    }
                    else
                    {
                        if (gameRegion.hvType == HV.HORIZONTAL)
                        {
                            // Indexing Length - 2 needs at least two floors in the region; the
                            // last two floors hand the camera back to vertical following.
                            if (gameRegion.arr_Child[gameRegion.arr_Child.Length - 2] == gameFloor || gameRegion.arr_Child[gameRegion.arr_Child.Length - 1] == gameFloor)
                            {
                                GameRoot.Instance.gameCam.curState = Follow.FOLLOW_V;
                                Vector3 v3 = gameFloor.transform.position;
                                v3 = new Vector3(gameFloor.transform.position.x, v3.y, 0);
                                GameRoot.Instance.gameCam.CenterPos = v3;
                            }
                            else
                            {
                                if (gameRegion.arr_Child[0] == gameFloor)//这个区域内的第一个特殊块
                                {
                                    if (gameRegion.data.dirtype == DIR.LEFT && player.CurDir == PlayerDir.TOTHERIGHT)//方向向里，不改变摄像机
                                    {
                                        return;
                                    }
                                    else if (gameRegion.data.dirtype == DIR.RIGHT && player.CurDir == PlayerDir.TOTHELEFT)//方向向里，不改变摄像机
                                    {
                                        return;
                                    }
                                    else
                                    {
                                        GameRoot.Instance.gameCam.curState = Follow.FOLLOW_H;
                                    }
                                }
                                else
                                {
                                    // Floors between the first and the last two select FOLLOW_H
                                    // without touching CenterPos.
                                    GameRoot.Instance.gameCam.curState = Follow.FOLLOW_H;
                                }
                            }

                        }
                    }
                }
            }
        }
    }
}
