/*
 * Each frame casts a forward ray of player.rayHlenfth against layer 12. When it hits a
 * "Sphere"-tagged collider whose parent holds a GameProp, it bounces the player. A left sphere
 * acts only while the player moves left and a right sphere only while it moves right. Each one
 * plays its touch sound, reverses CurDir, and calls AllMoveTo on the prop.
 */
using UnityEngine;
using DG.Tweening;

public class Ray_Prop : MonoBehaviour {

    GamePlayer player;
    Ray ray_Prop;
    RaycastHit hit_Prop;
    bool result_Prop;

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
        ray_Prop = new Ray(transform.position + Vector3.up*player.rayHigh,player.forward);
        result_Prop = Physics.Raycast(ray_Prop, out hit_Prop, player.rayHlenfth, 1 << 12);
        // The tag is checked first; the GameProp is read from the hit collider's parent, not the
        // collider.
        if (result_Prop && hit_Prop.transform.CompareTag("Sphere"))
        {
            GameProp gameProp = hit_Prop.transform.parent.GetComponent<GameProp>();
            if (gameProp!=null)
            {
                if (gameProp.type == PropType.Left_Sphere)
                {
                    // Approaching a sphere in the non-matching direction does nothing, so each
                    // sphere only turns the player back one way.
                    if (player.CurDir == PlayerDir.TOTHELEFT)
                    {
                        GamePool.SpawnTouchLeft(this);
                        player.CurDir = PlayerDir.TOTHERIGHT;
                        gameProp.AllMoveTo();
                    }
                }else if (gameProp.type == PropType.Right_Sphere)
                {
                    if (player.CurDir == PlayerDir.TOTHERIGHT)
                    {
                        GamePool.SpawnTouchRight(this);
                        player.CurDir = PlayerDir.TOTHELEFT;
                        gameProp.AllMoveTo();
                    }
                }
            }

        }
    }
}
