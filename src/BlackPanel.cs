/*
 * Fades the attached Image to half or zero alpha with DOTween tweens that run on unscaled time.
 */
using UnityEngine;
using DG.Tweening;
using DD;
using UnityEngine.UI;

public class BlackPanel : MonoBehaviour {

	public Image image;
	void Awake () {
		image = GetComponent<Image>();
	}


	public void FadeHalf()
	{
		image.DOFade (0.5f, 0.2f).SetUpdate(true);
	}

	public void FadeZero()
	{
		image.DOFade (0f, 0.5f).SetUpdate(true);
	}
}
