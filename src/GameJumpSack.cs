/*
 * Init hides the object at zero scale, and BecomeBig grows it back with an exponential ease-out.
 */
using UnityEngine;
using DG.Tweening;

public class GameJumpSack : MonoBehaviour
{
    public void Init()
    {
        transform.localScale = Vector3.zero;
    }

    public void BecomeBig()
    {
        transform.DOScale(1, 1).SetEase(Ease.OutExpo);
    }
}
