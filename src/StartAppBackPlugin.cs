/*
 * Quits the application when Escape (the Android back key) is released and
 * StartAppWrapper.onBackPressed, given this GameObject's name, returns false.
 */
using UnityEngine;
using StartApp;


public class StartAppBackPlugin : MonoBehaviour {


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (!StartAppWrapper.onBackPressed(this.gameObject.name))
			{
				exit();
			}
		}
	}

	void exit()
	{
		Application.Quit ();
	}
}
