/*
 * At start, requests a rewarded video ad, shows an ad, then requests another rewarded video.
 */
using UnityEngine;
public class recompensaVideo : MonoBehaviour {


	void Start () {
		StartApp.StartAppWrapper.loadAd(StartApp.StartAppWrapper.AdMode.REWARDED_VIDEO);
		StartApp.StartAppWrapper.showAd();
		StartApp.StartAppWrapper.loadAd(StartApp.StartAppWrapper.AdMode.REWARDED_VIDEO);
	}
}
