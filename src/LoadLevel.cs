/*
 * Loads the scene named "Loading" as soon as any key or button is pressed.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour 
{

    void Start()
    {
        
    }
    
    void Update()
    {
        if(Input.anyKeyDown) {
            Application.LoadLevel("Loading");
        }
    }
}
