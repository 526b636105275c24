/*
 * Each physics step casts forward up to player.rayHlenfth against layer 12 and reacts to
 * "Touch"-tagged ItemShapes. Left and Right walls reverse the player and play the touch sound for
 * the old direction. Left_Disappear and Right_Disappear walls do the same, and also play the crash
 * sound, spawn the HuiChen and ShiTou effects at the wall, and deactivate it.
 */
using UnityEngine;

public class Ray_forward : MonoBehaviour {

    GamePlayer player;
    Ray ray_forward;
    RaycastHit hit_forward;
    bool result_forward;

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
        ray_forward = new Ray(transform.position + Vector3.up * player.rayHigh, player.forward);
        result_forward = Physics.Raycast(ray_forward, out hit_forward, player.rayHlenfth, 1 << 12);
        if (result_forward && hit_forward.transform.CompareTag("Touch"))
        {
            ItemShape tempItem = hit_forward.transform.gameObject.GetComponent<ItemShape>();
            if (tempItem != null)
            {
                // The item's own Left or Right type does not pick the new direction; the player's
                // current CurDir does, and anything other than TOTHELEFT counts as moving right.
                if (tempItem.type == ItemShape.ShapeType.Left || tempItem.type == ItemShape.ShapeType.Right)
                {
                    if (player.CurDir == PlayerDir.TOTHELEFT)
                    {
                        GamePool.SpawnTouchLeft(this);
                        player.CurDir = PlayerDir.TOTHERIGHT;
                    }
                    else
                    {
                        GamePool.SpawnTouchRight(this);
                        player.CurDir = PlayerDir.TOTHELEFT;
                    }
                }
                else if (tempItem.type == ItemShape.ShapeType.Left_Disappear || tempItem.type == ItemShape.ShapeType.Right_Disappear)
                {
                    // The crash sound plays before the direction check, so it sounds for either
                    // side.
                    GamePool.Spawn_撞碎声音(this);
                    if (player.CurDir == PlayerDir.TOTHELEFT)
                    { 
                        GamePool.SpawnTouchLeft(this);
                        GamePool.Spawn_HuiChen(this).transform.position = tempItem.transform.position;
                        GamePool.Spawn_ShiTou(this).transform.position = tempItem.transform.position;
                        player.CurDir = PlayerDir.TOTHERIGHT;
                        // Deactivating the object removes its collider from raycasts, so the same
                        // wall cannot reverse the player twice.
                        tempItem.gameObject.SetActive(false);
                    }
                    else
                    {
                        GamePool.SpawnTouchRight(this);
                        GamePool.Spawn_HuiChen(this).transform.position = tempItem.transform.position;
                        GamePool.Spawn_ShiTou(this).transform.position = tempItem.transform.position;
                        player.CurDir = PlayerDir.TOTHELEFT;
                        tempItem.gameObject.SetActive(false);

                    }
                }
            }
        }
    }
}
