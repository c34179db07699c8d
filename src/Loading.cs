/*
 * Starts an async load of menu2, then each frame copies its smoothed progress into an on-screen
 * bar.
 */
using UnityEngine;

public class Loading : MonoBehaviour {

	public GUISkin Skin;

	float mProgress;
	
	void Start () {
		SingletonLoadLevelAsync.GetInstance().LoadLevelAsync("menu2");
	}

	void Update() {
		mProgress = SingletonLoadLevelAsync.GetInstance().FullSmoothProgress;
	}

	void OnGUI() {
		GUI.skin = Skin;
		// The thumb starts at 0 with size mProgress, so it grows across the 0-to-1 track.
		GUI.HorizontalScrollbar(
			new Rect(Screen.width / 2 - 250, Screen.height / 2 - 22.5f, 500, 45 ),0,mProgress,0,1);
		GUI.Label(new Rect(Screen.width/2 - 250,Screen.height/2-70,500,45),"loading……");
	}
}
