/*
 * Flies a pooled UI coin from this object's on-screen spot to the gold display over one second,
 * then sends the gold-change event and returns the coin to the pool.
 */
using DD;
using DG.Tweening;
using UnityEngine;

public class GameCoin : MonoBehaviour
{
    public UnityEngine.RectTransform target;

    void Start()
    {
        
    }

    /// <summary>
    /// 硬币动画
    /// </summary>
    public void CoinAnimation()
    {
        target = UIRoot.Instance.Gold;
        // Viewport coordinates run from 0 to 1 across the screen and are what the UI position
        // helper takes.
        Vector3 pos = GameRoot.Instance.gameCam.cam.WorldToViewportPoint(transform.position);
        Vector2 t = DD.DDPositionAt.getPositionAt(pos.x, pos.y, true);
        GameObject go = GamePool.SpawnUICoin(this);
        go.transform.localPosition = t;
        go.transform.DOLocalMove(target.localPosition, 1).OnComplete(() =>
         {
             DD.DDEvent.SendEvent(GameEventType.gold_金币变更);
             GamePool.Despawn(go);
         });
    }
}
