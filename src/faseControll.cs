/*
 * Updates a level-select screen from saved progress. When the scene starts, each of levels 1 to 8
 * whose PlayerPrefs key "faseN" holds "completa" has its normal object hidden and its completed
 * object shown. Those keys are written by the salvarFase methods of the parking detectors.
 */
using UnityEngine;

[System.Serializable]
public class faseControll : MonoBehaviour {
	
	/// <summary>
	/// Each faseN object marks an unfinished level and faseN_completa its finished version; only
	/// their renderers are toggled.
	/// </summary>
	public GameObject fase1;
	public GameObject fase1_completa;
	public GameObject fase2;
	public GameObject fase2_completa;
	public GameObject fase3;
	public GameObject fase3_completa;
	public GameObject fase4;
	public GameObject fase4_completa;
	public GameObject fase5;
	public GameObject fase5_completa;
	public GameObject fase6;
	public GameObject fase6_completa;
	public GameObject fase7;
	public GameObject fase7_completa;
	public GameObject fase8;
	public GameObject fase8_completa;



	// Use this for initialization
	public virtual void Start () {
		// This runs once at Start, so progress saved while this scene is open is not shown until
		// the scene reloads. Any stored value other than "completa", including a missing key,
		// leaves both objects as the scene set them.
		if (PlayerPrefs.GetString("fase1") == "completa"){
			fase1.transform.renderer.enabled = false;
			fase1_completa.transform.renderer.enabled = true;
		} 
		if (PlayerPrefs.GetString("fase2") == "completa"){
			fase2.transform.renderer.enabled = false;
			fase2_completa.transform.renderer.enabled = true;
		} 
		if (PlayerPrefs.GetString("fase3") == "completa"){
			fase3.transform.renderer.enabled = false;
			fase3_completa.transform.renderer.enabled = true;
		} 
		if (PlayerPrefs.GetString("fase4") == "completa"){
			fase4.transform.renderer.enabled = false;
			fase4_completa.transform.renderer.enabled = true;
		} 
		if (PlayerPrefs.GetString("fase5") == "completa"){
			fase5.transform.renderer.enabled = false;
			fase5_completa.transform.renderer.enabled = true;
		} 
		if (PlayerPrefs.GetString("fase6") == "completa"){
			fase6.transform.renderer.enabled = false;
			fase6_completa.transform.renderer.enabled = true;
		} 
		if (PlayerPrefs.GetString("fase7") == "completa"){
			fase7.transform.renderer.enabled = false;
			fase7_completa.transform.renderer.enabled = true;
		} 
		if (PlayerPrefs.GetString("fase8") == "completa"){
			fase8.transform.renderer.enabled = false;
			fase8_completa.transform.renderer.enabled = true;
		} 
	}
	
	public virtual void Main () {
	}
}
