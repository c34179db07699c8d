/*
 * Defers a level load by one frame: each LoadLevel overload starts a coroutine that yields once
 * and then calls Application.LoadLevel with the same name or build index.
 */
using UnityEngine;
using System.Collections;

public class LoadLevelLateLoad : MonoBehaviour
{    
    public void LoadLevel(string name)
    {
        StartCoroutine(LoadLevelNextFrame(name));   
    }

    public void LoadLevel(int index)
    {
        StartCoroutine(LoadLevelNextFrame(index));   
    }

    IEnumerator LoadLevelNextFrame(string name)
    {
        // Waiting one frame lets a loading screen created in the same call run its Start, which
        // marks it DontDestroyOnLoad, before the level is replaced.
        yield return null;
        Application.LoadLevel(name);
    }

    IEnumerator LoadLevelNextFrame(int index)
    {
        yield return null;
        Application.LoadLevel(index);
    }
}
