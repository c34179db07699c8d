/*
 * Base class that holds back a script's lifecycle callbacks while SceneLoad.LoadingIsDone is
 * false. If loading is already done, Awake, OnEnable and Start forward directly. Otherwise Awake
 * starts a coroutine that polls the flag each frame, then runs OnAwake, and at the end of that
 * frame runs OnStart and OnEnabled. The per-frame callbacks stay silent until startIsDone is set
 * by either path.
 */
using UnityEngine;
using System.Collections;

public abstract class SceneLoadBehaviour : MonoBehaviour 
{
    /// <summary>
    /// Gates Update, LateUpdate and FixedUpdate until OnStart has run.
    /// </summary>
    bool startIsDone;

    protected virtual void OnAwake()
    {            
    }

    protected virtual void OnEnabled()
    {            
    }

    protected virtual void OnStart()
    {           
    }

    protected virtual void OnUpdate()
    {            
    }

    protected virtual void OnLateUpdate()
    {            
    }   

    protected virtual void OnFixedUpdate()
    {            
    }

    void Awake()
    {                 
        if (SceneLoad.LoadingIsDone == true)
        {
            OnAwake();
            return;
        }

        StartCoroutine(AwakeWhenReady());
    }

    void OnEnable()
    {
        if (SceneLoad.LoadingIsDone == true)
        {
            // When loading is still in progress, OnEnabled is skipped here and called from
            // AwakeWhenReady instead.
            OnEnabled();
        }
    }

    void Start()
    {
        if (SceneLoad.LoadingIsDone == true)
        {
            OnStart();
            startIsDone = true;
        }
    }

    IEnumerator AwakeWhenReady()
    {
        while (SceneLoad.LoadingIsDone == false)
        {
            yield return null;
        }

        OnAwake();

        // Splits OnAwake and OnStart across a frame boundary, like Unity's own Awake and Start.
        yield return new WaitForEndOfFrame();

        OnStart();
        // In the deferred path the order is OnAwake, OnStart, OnEnabled, unlike Unity's Awake,
        // OnEnable, Start.
        OnEnabled();
        startIsDone = true;
    }

    void Update()
    {
        if (startIsDone == false)
        {
            return;
        }
        OnUpdate();
    }

    void LateUpdate()
    {
        if (startIsDone == false)
        {
            return;
        }
        OnLateUpdate();
    }

    void FixedUpdate()
    {
        if (startIsDone == false)
        {
            return;
        }
        OnFixedUpdate();
    }
}
