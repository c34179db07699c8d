/*
 * Logs each deferred lifecycle callback with its GameObject, showing when SceneLoadBehaviour
 * releases them relative to scene loading.
 */
using UnityEngine;

public class Test : SceneLoadBehaviour 
{
    protected override void OnAwake()
    {
        Debug.Log("Awake: " + gameObject);
    }

    protected override void OnStart()
    {
        Debug.Log("Start: " + gameObject);
    }

    protected override void OnUpdate()
    {
        Debug.Log("Update: " + gameObject);
    }

    protected override void OnFixedUpdate()
    {
        Debug.Log("FixedUpdate: " + gameObject);
    }

    protected override void OnLateUpdate()
    {
        Debug.Log("LateUpdate: " + gameObject);
    }  
}
