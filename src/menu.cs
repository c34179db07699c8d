/*
 * Runs the main menu: each left click casts a ray, and the tag of the collider hit picks the
 * action. Panels are reached by moving this object's y to fixed values. The video panel adds 100
 * "grana" coins two seconds after its watch button is tapped. Level buttons 1 to 16 start
 * carregarFase, which moves the object and then loads a scene from "f1" to "f16". Start hides the
 * promo and video panels and launches assignarObjetos, whose saved "moto" counter sets valor, and
 * valor decides whether a car-menu tap also shows the promo panel.
 */
using UnityEngine;
using System.Collections;

public class menu : MonoBehaviour {
    public AudioClip select;
    public AudioClip coin;

    public GameObject controlefase1;
    public GameObject controlefase2;

    public GameObject escolheCarros1;

    public GameObject fases1;
    public GameObject fases2;

    public int indiceCarro;

    public GameObject carro1;
    public GameObject motoRacing;

    public int valor;

    /// <summary>
    /// indiceCarro starts at 1, so the car1 tag moves to the first car panel.
    /// </summary>
    public menu(){
	indiceCarro = 1; incentivado = true;
    }

    public bool incentivado;

    public string user;

    public GameObject assistir;

    public GameObject videoReward;

    public virtual void Start () {
	StartCoroutine(assignarObjetos());

	motoRacing.gameObject.SetActive(false);
	assistir.gameObject.SetActive(false);
    }

    public virtual void Update () {
	if (Input.GetMouseButtonDown (0)) {
            RaycastHit hit;
	    Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
	    if (Physics.Raycast (ray, out hit)){
		if(hit.transform.tag == "video"){
		    audio.PlayOneShot(select);
		    assistir.gameObject.SetActive(true);
		}


		if(hit.transform.tag == "fecharvideo"){
                    audio.PlayOneShot(select);
                    assistir.gameObject.SetActive(false);
                }

		if(hit.transform.tag == "assistir"){
                    audio.PlayOneShot(select);
		    // The coins come from the addMoedas timer, not from anything videoReward reports. The
		    // panel is hidden now and again when the timer fires.
		    Instantiate(videoReward, this.transform.position, this.transform.rotation);
		    StartCoroutine(addMoedas());
                    assistir.gameObject.SetActive(false);
                }

		if(hit.transform.tag == "btcarro1"){
		    audio.PlayOneShot(select);
		    int x = -10;
                    Vector3 pc1 = this.transform.position;
                    pc1.y = x;
		    this.transform.position = pc1;
		    // valor is 0 until assignarObjetos finishes its one-second wait. After that it is 0
		    // only when the saved counter was even, so the promo shows on alternate visits. For
		    // example, a counter of 4 gives valor 0 and is saved as 5, so the next visit gets
		    // valor 1.
		    if(valor == 0)
		        StartCoroutine(aparecer());

		}
		if(hit.transform.tag == "btcarro2"){
                    audio.PlayOneShot(select);
                    int x = -23;
                    Vector3 pc1 = this.transform.position;
                    pc1.y = x;
                    this.transform.position = pc1;
		    if(valor == 0)
                        StartCoroutine(aparecer());

                }
		// Moves to the car panel that indiceCarro names; any value other than 1 or 2 leaves the
		// position unchanged.
		if(hit.transform.tag == "car1"){
		    audio.PlayOneShot(select);
		    if(indiceCarro == 1){
            			int x = -10;
            			Vector3 pc1 = this.transform.position;
            			pc1.y = x;
            			this.transform.position = pc1;
		    }
		    if(indiceCarro == 2){
            			int x = -23;
            			Vector3 pc1 = this.transform.position;
            			pc1.y = x;
            			this.transform.position = pc1;
		    }
		}

		if(hit.transform.tag == "fechar"){
                    audio.PlayOneShot(select);
		    motoRacing.gameObject.SetActive(false);
                }

		if(hit.transform.tag == "moto"){
                    audio.PlayOneShot(select);
		    // Opens a store page URL, then hides the promo panel.
		    Application.OpenURL("market://details?id=com.galvevel.moto.racing.hd");
		    motoRacing.gameObject.SetActive(false);
                }
		// Returns this object to y = 1, the same height carregarFase sets before loading.
		if(hit.transform.tag == "voltar1"){
                    audio.PlayOneShot(select);
		    int x = 1;
                    Vector3 pc1 = this.transform.position;
                    pc1.y = x;
                    this.transform.position = pc1;
                }

		if(hit.transform.tag == "fase1"){
		    audio.PlayOneShot(select);
		    StartCoroutine(carregarFase(1));
		}

		if(hit.transform.tag == "fase2"){
                    audio.PlayOneShot(select);
                    StartCoroutine(carregarFase(2));
                }

		if(hit.transform.tag == "fase3"){
                    audio.PlayOneShot(select);
                    StartCoroutine(carregarFase(3));
                }

		if(hit.transform.tag == "fase4"){
                    audio.PlayOneShot(select);
                    StartCoroutine(carregarFase(4));
                }

		if(hit.transform.tag == "fase5"){
                    audio.PlayOneShot(select);
                    StartCoroutine(carregarFase(5));
                }

		if(hit.transform.tag == "fase6"){
                    audio.PlayOneShot(select);
                    StartCoroutine(carregarFase(6));
                }

		if(hit.transform.tag == "fase7"){
                    audio.PlayOneShot(select);
                    StartCoroutine(carregarFase(7));
                }

		if(hit.transform.tag == "fase8"){
                    audio.PlayOneShot(select);
                    StartCoroutine(carregarFase(8));
                }

		if(hit.transform.tag == "fase9"){
                    audio.PlayOneShot(select);
                    StartCoroutine(carregarFase(9));
                }

		if(hit.transform.tag == "fase10"){
                    audio.PlayOneShot(select);
                    StartCoroutine(carregarFase(10));
                }
		if(hit.transform.tag == "fase11"){
                    audio.PlayOneShot(select);
                    StartCoroutine(carregarFase(11));
                }

		if(hit.transform.tag == "fase12"){
                    audio.PlayOneShot(select);
                    StartCoroutine(carregarFase(12));
                }

		if(hit.transform.tag == "fase13"){
                    audio.PlayOneShot(select);
                    StartCoroutine(carregarFase(13));
                }

		if(hit.transform.tag == "fase14"){
                    audio.PlayOneShot(select);
                    StartCoroutine(carregarFase(14));
                }

		if(hit.transform.tag == "fase15"){
                    audio.PlayOneShot(select);
                    StartCoroutine(carregarFase(15));
                }

		if(hit.transform.tag == "fase16"){
                    audio.PlayOneShot(select);
                    StartCoroutine(carregarFase(16));
                }
	    }
	}

    }

    /// <summary>
    /// Moves the object to y = 1 and x = 90 at once. It then waits 0.3 s for levels 1 to 8 or 0.2 s
    /// for levels 9 to 16 before loading "f" plus the number; for example, fase 12 waits 0.2 s and
    /// loads "f12". A number outside 1 to 16 moves the object and loads nothing.
    /// </summary>
    public virtual IEnumerator carregarFase(int fase){
	int y = 1;
	Vector3 pc1 = this.transform.position;
	pc1.y = y;
	this.transform.position = pc1;

        int x = 90;
	Vector3 pc2 = this.transform.position;
	pc2.x = x;
	this.transform.position = pc2;

	if(fase == 1){
	    yield return new WaitForSeconds(0.3f);
	    Application.LoadLevel("f1");
	}
	if(fase == 2){
	    yield return new WaitForSeconds(0.3f);
	    Application.LoadLevel("f2");
	}
	if(fase == 3){
	    yield return new WaitForSeconds(0.3f);
	    Application.LoadLevel("f3");
	}
	if(fase == 4){
	    yield return new WaitForSeconds(0.3f);
	    Application.LoadLevel("f4");
	}
	if(fase == 5){
	    yield return new WaitForSeconds(0.3f);
	    Application.LoadLevel("f5");
	}
	if(fase == 6){
	    yield return new WaitForSeconds(0.3f);
	    Application.LoadLevel("f6");
	}
	if(fase == 7){
	    yield return new WaitForSeconds(0.3f);
	    Application.LoadLevel("f7");
	}
	if(fase == 8){
	    yield return new WaitForSeconds(0.3f);
	    Application.LoadLevel("f8");
	}
	if(fase == 9){
	    yield return new WaitForSeconds(0.2f);
	    Application.LoadLevel("f9");
	}
	if(fase == 10){
	    yield return new WaitForSeconds(0.2f);
	    Application.LoadLevel("f10");
	}
	if(fase == 11){
	    yield return new WaitForSeconds(0.2f);
	    Application.LoadLevel("f11");
	}
	if(fase == 12){
	    yield return new WaitForSeconds(0.2f);
	    Application.LoadLevel("f12");
	}
	if(fase == 13){
	    yield return new WaitForSeconds(0.2f);
	    Application.LoadLevel("f13");
	}
	if(fase == 14){
	    yield return new WaitForSeconds(0.2f);
	    Application.LoadLevel("f14");
	}
	if(fase == 15){
	    yield return new WaitForSeconds(0.2f);
	    Application.LoadLevel("f15");
	}	
	if(fase == 16){
	    yield return new WaitForSeconds(0.2f);
	    Application.LoadLevel("f16");
	}
    }

    /// <summary>
    /// Waits one second, looks up carro1 by name, and takes valor from the saved counter before
    /// incrementing it, so each run of Start advances the counter by one.
    /// </summary>
    public virtual IEnumerator assignarObjetos(){
	yield return new WaitForSeconds(1);
	carro1 = GameObject.Find("carro1");
	valor = PlayerPrefs.GetInt("moto") % 2;
	PlayerPrefs.SetInt("moto", PlayerPrefs.GetInt("moto") + 1);
    }

    public virtual IEnumerator aparecer(){
	yield return new WaitForSeconds(0.5f);
	motoRacing.gameObject.SetActive(true);
    }

    /// <summary>
    /// Reads the balance when the timer fires and adds 100, so coins spent or earned during the two
    /// seconds are kept.
    /// </summary>
    public virtual IEnumerator addMoedas(){
	yield return new WaitForSeconds(2);
	assistir.gameObject.SetActive(false);
	audio.PlayOneShot(coin);
	int bonus = PlayerPrefs.GetInt("grana");	
	bonus += 100;
	PlayerPrefs.SetInt("grana", bonus);
    } 
}
