/*
 * Each physics step casts down against layer 10 from a point rayJumpDropPosX ahead of the player
 * in its moving direction, and makes the hit floor and its region the player's current ones. While
 * the player is falling after a jump or a run, a floor hit above the player's feet is ignored.
 * Otherwise the fall ends with jumpCount reset and Run. Standing on or above an end floor snaps a
 * running player just above it, switches to state_ReachEnd and disables the pause button. Hit
 * items of type Bottom_Disappear start their animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ray_UpdateCurRegionFloor : MonoBehaviour {

    GamePlayer player;
    Ray ray_down;
    RaycastHit hit_down;
    bool result_down;


    void Awake()
    {
        player = GetComponent<GamePlayer>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (!player.raySwitch)
        {
            return;
        }
        // If CurDir is neither direction, pos stays zero and the ray starts at the world origin.
        Vector3 pos = Vector3.zero;
        if (player.CurDir == PlayerDir.TOTHELEFT)
        {
            pos = transform.position + Vector3.up * player.rayHigh + Vector3.left * player.rayJumpDropPosX;
        }
        else if (player.CurDir == PlayerDir.TOTHERIGHT)
        {
            pos = transform.position + Vector3.up * player.rayHigh + Vector3.right * player.rayJumpDropPosX;
        }
        ray_down = new Ray(pos, Vector3.down);
        result_down = Physics.Raycast(ray_down, out hit_down, player.rayGround.length, 1 << 10);
        if (result_down)
        {
            var hitTransform = hit_down.transform;
            if (hitTransform != null)
            {
                GameFloor gameFloor = hitTransform.parent.parent.GetComponent<GameFloor>();
                GameRegion gameRegion = gameFloor.transform.parent.GetComponent<GameRegion>();
                if(player.curState==PlayerState.state_Jump_Drop||player.curState==PlayerState.state_Run_Drop)
                {
                    // Example: floor at y=5 and player at y=4.8 returns early, so neither the
                    // floor nor the region is updated this step.
                    if (player.transform.position.y < gameFloor.transform.position.y)//第二跳
                    {
                        return;
                    }
                    player.jumpCount = 0;
                    player.Run();
                }
                // These three calls run on every step the ray hits, not only when the floor
                // changes.
                player.UpdateCurFloor(gameFloor);
                player.RecordGameRegion(gameRegion);
                player.UpdateGameregion(gameRegion);

                if (gameFloor.end == true)
                {
                    // The end check applies only once the player's feet are level with or above
                    // the end floor.
                    if (transform.position.y >= gameFloor.transform.position.y)
                    {
                        if (player.jumpCount != 0)
                        {
                            player.jumpCount = 0;
                        }
                        if (player.curState == PlayerState.state_Run)
                        {
                            Vector3 temp = transform.position;
                            // Example: an end floor at y=12 puts the player at y=12.1, keeping x
                            // and z.
                            temp = new Vector3(temp.x, gameFloor.transform.position.y + 0.1f, temp.z);
                            transform.position = temp;	//角色的位移
                            player.curState = PlayerState.state_ReachEnd;
                        }
                        // Runs on every qualifying step, even when the player is not in state_Run.
                        UIRoot.Instance.Pause.GetComponent<Button>().enabled = false;
                    }   
                }
                // The ItemShape is read from the hit collider itself, and the code expects it to
                // be present.
                ItemShape tempItem = hitTransform.GetComponent<ItemShape>();
                if (tempItem.type == ItemShape.ShapeType.Bottom_Disappear)
                {
                    tempItem.BottomDisappearAnimation();
                }
            }
        }
    }
}
