/*
 * Alternates two ad panels and opens store pages when their tagged colliders are tapped. Start
 * shows prop1 and runs carrosel, which swaps the panels every four seconds for ten steps.
 */
using UnityEngine;
using System.Collections;

public class propagandaMenor : MonoBehaviour {

    public GameObject prop1;
    public GameObject prop2;

    public virtual void Start () {
	prop1.gameObject.SetActive(true);
	StartCoroutine(carrosel());
    }

    public virtual void Update () {
	if (Input.GetMouseButtonDown (0)) {
            RaycastHit hit;
	    Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
	    if (Physics.Raycast (ray, out hit)){
		if(hit.transform.tag == "carracing"){
		    Application.OpenURL("market://details?id=com.galvevel.moto.racing.hd");
		}
		if(hit.transform.tag == "carracing2"){
                    Application.OpenURL("market://details?id=com.elrevel.racingcar.driving.simulator");
                }
	    }
   	}
    }

    public virtual IEnumerator carrosel(){
	// Even steps show prop1 and odd steps show prop2. The loop ends after step 9, about 40 s in,
	// leaving prop2 shown.
	for(var i = 0; i < 10; i ++){
	    if(i % 2 == 0){
		prop1.gameObject.SetActive(true);
		prop2.gameObject.SetActive(false);
	    }else{
                prop2.gameObject.SetActive(true);
                prop1.gameObject.SetActive(false);
            }
	    yield return new WaitForSeconds(4);
	}
    }

    /// <summary>
    /// Opens a store page URL; Update does not call it.
    /// </summary>
    public virtual void baixarGame(){
	Application.OpenURL("market://details?id=com.elrevel.terryfire.beatup.shooting");
    }
}
