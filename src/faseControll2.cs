/*
 * Restores and sells progress on a level-select screen for levels 9 to 16. Start reads saved
 * PlayerPrefs strings once. Each level saved as "completa" has its normal marker hidden and its
 * completed marker shown. Each lock for levels 11 to 16 saved as "comprada" is destroyed. Update
 * then lets a tap on a lock buy it from the "grana" balance, and writes the same "comprada" key so
 * the next Start removes that lock again. The two methods share nothing but these PlayerPrefs keys
 * and the serialized object fields.
 */
using UnityEngine;

public class faseControll2 : MonoBehaviour {
    public GameObject fase9;
    public GameObject fase9_completa;
    public GameObject fase10;
    public GameObject fase10_completa;
    public GameObject fase11;
    public GameObject fase11_completa;
    public GameObject fase12;
    public GameObject fase12_completa;
    public GameObject fase13;
    public GameObject fase13_completa;
    public GameObject fase14;
    public GameObject fase14_completa;
    public GameObject fase15;
    public GameObject fase15_completa;
    public GameObject fase16;
    public GameObject fase16_completa;

    public GameObject lock11;
    public GameObject lock12;
    public GameObject lock13;
    public GameObject lock14;
    public GameObject lock15;
    public GameObject lock16;

    public AudioClip dimdim;  

    public virtual void Start () {
 	// GetString returns an empty string for a missing key, so a level that was never marked keeps
 	// its normal marker.
 	if(PlayerPrefs.GetString("fase9") == "completa"){
	    fase9.transform.renderer.enabled = false;
	    fase9_completa.transform.renderer.enabled = true;
	}
	if(PlayerPrefs.GetString("fase10") == "completa"){
	    fase10.transform.renderer.enabled = false;
	    fase10_completa.transform.renderer.enabled = true;
	}
	if(PlayerPrefs.GetString("fase11") == "completa"){
            fase11.transform.renderer.enabled = false;
            fase11_completa.transform.renderer.enabled = true;
        }
	if(PlayerPrefs.GetString("fase12") == "completa"){
            fase12.transform.renderer.enabled = false;
            fase12_completa.transform.renderer.enabled = true;
        }
	if(PlayerPrefs.GetString("fase13") == "completa"){
            fase13.transform.renderer.enabled = false;
            fase13_completa.transform.renderer.enabled = true;
        }
	if(PlayerPrefs.GetString("fase14") == "completa"){
            fase14.transform.renderer.enabled = false;
            fase14_completa.transform.renderer.enabled = true;
        }
	if(PlayerPrefs.GetString("fase15") == "completa"){
            fase15.transform.renderer.enabled = false;
            fase15_completa.transform.renderer.enabled = true;
        }
	if(PlayerPrefs.GetString("fase16") == "completa"){
            fase16.transform.renderer.enabled = false;
            fase16_completa.transform.renderer.enabled = true;
        }

	// Only levels 11 to 16 have lock fields. Destroy removes the lock object from the scene for
	// this session only; the lock stays gone on later loads only because of the saved key.
	if(PlayerPrefs.GetString("lock11") == "comprada")
	    Destroy(lock11);
	if(PlayerPrefs.GetString("lock12") == "comprada")
            Destroy(lock12);
	if(PlayerPrefs.GetString("lock13") == "comprada")
            Destroy(lock13);
	if(PlayerPrefs.GetString("lock14") == "comprada")
            Destroy(lock14);
	if(PlayerPrefs.GetString("lock15") == "comprada")
            Destroy(lock15);
	if(PlayerPrefs.GetString("lock16") == "comprada")
            Destroy(lock16);
    }

    public virtual void Update () {
 	// Each left click casts one ray from the main camera through the pointer. The tag of the first
 	// collider hit picks the purchase, and since a hit has one tag, at most one branch below runs
 	// per click.
 	if (Input.GetMouseButtonDown (0)) {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
            if (Physics.Raycast (ray, out hit)){
		// Prices are 100 for locks 11 and 12, 150 for 13 and 14, and 200 for 15 and 16. The test
		// uses >=, so an exact balance is enough: with grana at 150, tapping lock13 leaves 0. The
		// object destroyed is the serialized lock field, not the hit object.
		if(hit.transform.tag == "lock13" && PlayerPrefs.GetInt("grana") >= 150){
		    PlayerPrefs.SetInt("grana", PlayerPrefs.GetInt("grana") - 150);
		    audio.PlayOneShot(dimdim);
		    Destroy(lock13);
		    // Saving the key after spending lets the next Start destroy this lock on load. Without
		    // it the coins would be spent but the lock would return.
		    PlayerPrefs.SetString("lock13", "comprada");
		}

		if(hit.transform.tag == "lock11" && PlayerPrefs.GetInt("grana") >= 100){
                    PlayerPrefs.SetInt("grana", PlayerPrefs.GetInt("grana") - 100);
		    audio.PlayOneShot(dimdim);
                    Destroy(lock11);
                    PlayerPrefs.SetString("lock11", "comprada");
                }
		if(hit.transform.tag == "lock12" && PlayerPrefs.GetInt("grana") >= 100){
                    PlayerPrefs.SetInt("grana", PlayerPrefs.GetInt("grana") - 100);
		    audio.PlayOneShot(dimdim);
                    Destroy(lock12);
                    PlayerPrefs.SetString("lock12", "comprada");
                }
		if(hit.transform.tag == "lock14" && PlayerPrefs.GetInt("grana") >= 150){
                    PlayerPrefs.SetInt("grana", PlayerPrefs.GetInt("grana") - 150);
		    audio.PlayOneShot(dimdim);
                    Destroy(lock14);
                    PlayerPrefs.SetString("lock14", "comprada");
                }
		if(hit.transform.tag == "lock15" && PlayerPrefs.GetInt("grana") >= 200){
                    PlayerPrefs.SetInt("grana", PlayerPrefs.GetInt("grana") - 200);
		    audio.PlayOneShot(dimdim);
                    Destroy(lock15);
                    PlayerPrefs.SetString("lock15", "comprada");
                }
		if(hit.transform.tag == "lock16" && PlayerPrefs.GetInt("grana") >= 200){
                    PlayerPrefs.SetInt("grana", PlayerPrefs.GetInt("grana") - 200);
		    audio.PlayOneShot(dimdim);
                    Destroy(lock16);
                    PlayerPrefs.SetString("lock16", "comprada");
                }
	    }
	}
    }
}
