using UnityEngine;
using DG.Tweening;

public class UICoinRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
        this.Rotate();
	}

    /// <summary>
    /// 转动
    /// </summary>
    void Rotate()
    {
        // Rotates by a full 360° every 2s at constant speed. A loop count of -1 makes it loop
        // forever, restarting each turn.
        this.transform.DORotate(Vector3.up * 360, 2f, RotateMode.FastBeyond360).
            SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
    }
}
