/*
 * Detects running off a floor edge in FixedUpdate through three stages with a horizontal debounce.
 * In the first stage, a downward layer 10 miss while running records x and starts the second
 * stage. The second stage waits until the player has moved at least 0.2 units sideways. The third
 * stage casts again: a second miss while running calls RunDrop, and a hit returns to the first
 * stage.
 */
using UnityEngine;
using DG.Tweening;

public class Ray_RunDrop : MonoBehaviour {

    GamePlayer player;
    Ray ray_down;
    RaycastHit hit_down;
    bool result_down;
    private Vector3 pos;
    private float curPosx;
    /// <summary>
    /// first, startTime and second act as mutually exclusive stages; only first starts true.
    /// </summary>
    public bool first = true;
    public bool startTime;
    public bool second;
    // Use this for initialization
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
        if (first)
        {
             pos = transform.position + Vector3.up * player.rayHigh;
             ray_down = new Ray(pos, Vector3.down);
            bool hitFloor = Physics.Raycast(ray_down, out hit_down, player.rayGround.length, 1 << 10);
            if (hitFloor == false)
            {
                if (player.curState == PlayerState.state_Run)
                {//发射射线开始
                    first = false;
                    curPosx = transform.position.x;
                    startTime = true;
                    
                }
            }
        }
        if (startTime)
        {
            // Example: a miss at x=3.0 ends this stage once x <= 2.8 or x >= 3.2, in either
            // direction.
            if (Mathf.Abs(transform.position.x - curPosx) >= 0.2f)
            {
                startTime = false;
                second = true;
            }
        }
        if (second)
        {
            pos = transform.position + Vector3.up * player.rayHigh;
            ray_down = new Ray(pos, Vector3.down);
            result_down = Physics.Raycast(ray_down, out hit_down, player.rayGround.length, 1 << 10);
            if (result_down==false)
            {
                // If the player is not running at the second miss, second stays set and the ray
                // repeats each step until running resumes or floor is found.
                if (player.curState == PlayerState.state_Run)
                {
                    player.RunDrop();
                    first = true;
                    second = false;
                }
            }
            else
            {
                // The floor is back: the gap was a seam, so the next miss starts over at stage one.
                first = true;
                second = false;
            }
        }
          
    }
}
