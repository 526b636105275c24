/*
 * Relays left and right running-sound calls to GamePool, passing this component.
 */
using UnityEngine;

public class AnimationEvent : MonoBehaviour
{
    public void PlayRunningSound_Left()
    {
        GamePool.SpawnRunningSound_Left(this);
    }

    public void PlayRunningSound_Right()
    {
        GamePool.SpawnRunningSound_Right(this);
    }
}
