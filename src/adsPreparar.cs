/*
 * Initialises the StartApp SDK and loads an ad at scene start without showing one.
 */
using UnityEngine;

[System.Serializable]
public class adsPreparar : MonoBehaviour
{
	public StartApp.StartAppWrapper starterApp2;
	
	// Use this for initialization
	public virtual void Start()
	{
		StartApp.StartAppWrapper.init();
		StartApp.StartAppWrapper.loadAd();
	}
	
	public virtual void Main()
	{
	}
}
