/*
 * Drives the in-race HUD. It reacts once when the saved "tempo" flag becomes "fim", and turns taps
 * on tagged colliders into pause, resume, replay, menu, next-level and camera-cycle actions. Most
 * actions move camera1 to fixed positions and show or hide the three driving controls together.
 * The podeMudar flag is shared by the time-up branch and the camera-cycle coroutine. cameraIndice
 * records which of the three cameras is active.
 */
using UnityEngine;
using System.Collections;

public class hud2 : MonoBehaviour {
    public GameObject camera1;
    public GameObject camera2;
    public GameObject camera3;

    public GameObject pcam1;
    public GameObject pcam2;
    public GameObject pcam3;

    public GameObject volante;
    public GameObject freio;
    public GameObject acelerador;

    public AudioClip select1;
    public AudioClip select2;
    public AudioClip musicaMenu;
    public AudioClip perdeu;

    public bool podeMudar;
    public int cameraIndice;

    public string proximaFase;

    public GameObject criarCena;

    /// <summary>
    /// Starting values: index 1 means camera1 is the first camera in the cycle, and podeMudar true
    /// lets the first tap or the time-up branch run.
    /// </summary>
    public hud2(){
	podeMudar = true;
	cameraIndice = 1;
    }

    public virtual void Start () {
     
    }

    public virtual void Update () {
 	// podeMudar is cleared first so this block runs on one frame, not on every frame while the key
 	// stays "fim".
 	if(PlayerPrefs.GetString("tempo") == "fim" && podeMudar == true){
	    podeMudar = false;
	    // Only camera1 is left active, so the end view is seen through it whichever camera was
	    // selected.
	    camera1.camera.gameObject.SetActive(true);
	    camera2.camera.gameObject.SetActive(false);
	    camera3.camera.gameObject.SetActive(false);
	    volante.gameObject.SetActive(false);
	    freio.gameObject.SetActive(false);
	    acelerador.gameObject.SetActive(false);
	    audio.PlayOneShot(perdeu);
	    float xa = 135.802f;
	    Vector3 pc1 = camera1.transform.position;
	    pc1.x = xa;
	    camera1.transform.position = pc1;
	}

	// One ray is cast per left click from Camera.main, and the tag of the hit picks the action.
	if (Input.GetMouseButtonDown (0)) {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
            if (Physics.Raycast (ray, out hit)){
		if(hit.transform.tag == "pause"){
		    audio.PlayOneShot(select1);
		    float x = 47.81108f;
                    Vector3 c = camera1.transform.position;
                    c.x = x;
                    camera1.transform.position = c;
		    volante.gameObject.SetActive(false);
		    freio.gameObject.SetActive(false);
		    acelerador.gameObject.SetActive(false);
		    audio.PlayOneShot(musicaMenu);
		}
		// Undoes the pause branch: x returns to 0, the controls reappear, and Stop ends playback
		// on this AudioSource.
		if(hit.transform.tag == "back"){
		    audio.PlayOneShot(select1);
		    int x = 0;
                    Vector3 c = camera1.transform.position;
                    c.x = x;
                    camera1.transform.position = c;
		    volante.gameObject.SetActive(true);
		    freio.gameObject.SetActive(true);
		    acelerador.gameObject.SetActive(true);
		    audio.Stop();
		}
	 	if(hit.transform.tag == "replay"){
		    audio.PlayOneShot(select1);
		    float x = 46.96041f;
                    Vector3 c = camera1.transform.position;
                    c.x = x;
                    camera1.transform.position = c;
		    // Each axis is set through its own copy because Transform.position returns a Vector3
		    // value. Assigning a field of that value directly would not move the camera.
		    float y = 8.120003f;
                    Vector3 c2 = camera1.transform.position;
                    c2.y = y;
                    camera1.transform.position = c2;
		    float z = -26.50578f;
		    Vector3 c3 = camera1.transform.position;
                    c3.z = z;
                    camera1.transform.position = c3;	
		    // Reloads the current scene by its index; the camera move above happens just before
		    // the load.
		    Application.LoadLevel(Application.loadedLevel);
		}
		if(hit.transform.tag == "menu"){
		    audio.PlayOneShot(select1);
		    float x = 46.96041f;
                    Vector3 c = camera1.transform.position;
                    c.x = x;
                    camera1.transform.position = c;
		    float y = 8.120003f;
                    Vector3 c2 = camera1.transform.position;
                    c2.y = y;
                    camera1.transform.position = c2;
		    float z = -26.50578f;
		    Vector3 c3 = camera1.transform.position;
                    c3.z = z;
                    camera1.transform.position = c3;
		    // Spawns criarCena at this object's position and rotation instead of loading a scene
		    // here.
		    Instantiate(criarCena, this.transform.position, this.transform.rotation);
		}
		if(hit.transform.tag == "next"){
		    audio.PlayOneShot(select1);
		    float x = 46.96041f;
                    Vector3 c = camera1.transform.position;
                    c.x = x;
                    camera1.transform.position = c;
                    float y = 8.120003f;
                    Vector3 c2 = camera1.transform.position;
                    c2.y = y;
                    camera1.transform.position = c2;
                    float z = -26.50578f;
                    Vector3 c3 = camera1.transform.position;
                    c3.z = z;
                    camera1.transform.position = c3;
		    // Loads the scene named by the serialized proximaFase string.
		    Application.LoadLevel(proximaFase);
		}
		// Cycles 1 to 2 to 3 and back to 1. The current pcam marker and camera are turned off and
		// the next pair turned on. mudarIndice advances cameraIndice only after its delay, so the
		// value stays the same during this click and only one branch runs. For example, index 2
		// turns off pcam2 and camera2, turns on pcam3 and camera3, and becomes 3 half a second
		// later.
		if(hit.transform.tag == "cam"){
		    audio.PlayOneShot(select2);
		    if(cameraIndice == 3){
			desabilitarCamera(pcam3, camera3);
			habilitarCamera(pcam1, camera1);
			StartCoroutine(mudarIndice(cameraIndice));
		    }
		    if(cameraIndice == 2){
                        desabilitarCamera(pcam2, camera2);
                        habilitarCamera(pcam3, camera3);
                        StartCoroutine(mudarIndice(cameraIndice));
                    }
		    if(cameraIndice == 1){
                        desabilitarCamera(pcam1, camera1);
			habilitarCamera(pcam2, camera2);
                        StartCoroutine(mudarIndice(cameraIndice));
                    }
		}
	    }
 	}
    }

    /// <summary>
    /// Hides the marker's renderer and deactivates the camera's GameObject; habilitarCamera below
    /// does the reverse. Both need a renderer on p and a camera on cam.
    /// </summary>
    public virtual void desabilitarCamera(GameObject p, GameObject cam){
	p.transform.renderer.enabled = false;
	cam.camera.gameObject.SetActive(false);
    }

    public virtual void habilitarCamera(GameObject p, GameObject cam){
	p.transform.renderer.enabled = true;
	cam.camera.gameObject.SetActive(true);
    }

    /// <summary>
    /// StartCoroutine runs this up to its first yield right away, so podeMudar is already false
    /// from the tap on. A call started while the flag is false ends at once and leaves the index
    /// unchanged. After 0.5 s, index 3 wraps to 1 and index 1 or 2 steps up by one.
    /// </summary>
    public virtual IEnumerator mudarIndice(int indice){
	if(podeMudar == false) yield break;
	if(indice == 3 && podeMudar == true){
	    podeMudar = false;
	    yield return new WaitForSeconds(0.5f);
	    cameraIndice = 1;
	}

	if(indice == 2 && podeMudar == true){
            podeMudar = false;
            yield return new WaitForSeconds(0.5f);
            cameraIndice ++;
        }

	if(indice == 1 && podeMudar == true){
            podeMudar = false;
            yield return new WaitForSeconds(0.5f);
            cameraIndice ++;
        }

	// Re-enables changes after any branch. This also reopens the time-up test in Update, which
	// checks the same flag.
	podeMudar = true;
    }
}
