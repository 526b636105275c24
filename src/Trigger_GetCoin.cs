/*
 * On trigger entry while raySwitch is on, a collider carrying GameCoin adds one to GamePref's coin
 * count, plays the coin sound, runs the coin's animation and is despawned.
 */
using UnityEngine;
using DD;
using DG.Tweening;

public class Trigger_GetCoin : MonoBehaviour {

    GamePlayer player;

    void Awake()
    {
        player = GetComponent<GamePlayer>();
    }
    // Use this for initialization
    void Start()
    {
    }

    //监测触发器，判断是否吃到金币
    void OnTriggerEnter(Collider coll)
    {
        if (!player.raySwitch)
        {
            return;
        }
        if (coll.GetComponent<GameCoin>())
        {
            GamePref.sInstance.Coin+=1;
            GamePool.SpawnGetCoin(this);
            GameCoin coin=coll.GetComponent<GameCoin>();
            coin.CoinAnimation();
            GamePool.Despawn(coll);
        }
    }
}
