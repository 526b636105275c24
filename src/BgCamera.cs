/*
 * Moves a background camera up in proportion to the player's height, fitting the map's full height
 * into 4 world units. Init must run before Shot(true) turns following on. Following pauses while
 * the player is in FailDrop or JumpSack.
 */
using UnityEngine;

public class BgCamera : MonoBehaviour {
    public float unit;
    public Transform player;
    public float startY;
    public float mapLength;
    public bool shot;
    public Vector3 target;

    void Start () {
        
	}

    public void Init(GameMap map, Transform player)
    {
        transform.position = new Vector3(0, -2, -5);
        mapLength = map.high;
        // A map high of 100 gives unit 0.04, so a player at y 50 targets y 0.04*50-2 = 0; Update
        // eases 10% per frame toward the previous frame's target.
        unit = 4 / mapLength;
        this.player = player;
        startY = 2;
        target = new Vector3(0, player.transform.position.y * unit - startY, -5);
    }
	// Update is called once per frame
	void Update () {
        if(GameRoot.Instance.player != null)
        {
            if(GameRoot.Instance.player.curState == PlayerState.state_FailDrop  || GameRoot.Instance.player.curState == PlayerState.state_JumpSack)
            {
                return;
            }
        }
        if (shot)
        {
            transform.position = Vector3.Lerp(transform.position, target, 0.1f);
            target = new Vector3(0, player.transform.position.y * unit - startY, -5);
        }
	}

    public void Reset()
    {
        transform.position = new Vector3(0, -2, -5);
    }

    public void Shot(bool flag)
    {
        shot = flag;
    }
}
