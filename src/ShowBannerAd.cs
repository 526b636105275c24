using UnityEngine;
using DD;

/// <summary>
/// Requests the banner ad once, when this object starts.
/// </summary>
public class ShowBannerAd : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//显示banner
		DDAd.sInstance.BannerAdShow (true);
	}
}
