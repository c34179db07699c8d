/*
 * Initialises the StartApp SDK at scene start, shows an ad and loads another right after so one is
 * ready. propaganda repeats the same load, show, load cycle after one second whenever it is
 * started.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class adsJava : MonoBehaviour
{
	public StartApp.StartAppWrapper starterApp2;
	
	// Use this for initialization
	public virtual void Start()
	{
		StartApp.StartAppWrapper.init();
		StartApp.StartAppWrapper.loadAd();
		StartApp.StartAppWrapper.showAd();
		StartApp.StartAppWrapper.loadAd();
	}
	
	public virtual IEnumerator propaganda()
	{
		yield return new WaitForSeconds(1);
		 
		StartApp.StartAppWrapper.loadAd();
		StartApp.StartAppWrapper.showAd();
		StartApp.StartAppWrapper.loadAd();
	}
	
	public virtual void Main()
	{
	}
}
