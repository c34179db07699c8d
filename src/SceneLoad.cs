/*
 * Entry point for loading a level behind a loading screen. LoadLevel instantiates the
 * loading-screen prefab from Resources, then creates a throwaway object whose component loads the
 * level one frame later. LoadingIsDone is the shared flag that SceneLoader clears and sets and
 * SceneLoadBehaviour polls. CompletionCheck decides when the loading screen should close.
 */
using UnityEngine;

public static class SceneLoad
{      
    /// <summary>
    /// Starts as true, so scripts in scenes without a SceneLoader run their callbacks normally.
    /// </summary>
    static public bool LoadingIsDone = true;

    static public void LoadLevel(string name, string loadingScreenPath)
    {
        // The screen must exist before the deferred load is queued, so that it is present when the
        // level changes.
        CreateLoadingScreen(loadingScreenPath);
        LateLoadLevel(name);
    }

    static public void LoadLevel(int index, string loadingScreenPath)
    {
        CreateLoadingScreen(loadingScreenPath);
        LateLoadLevel(index);
    }

    ////////////////////////////////////////////////////////////////////////////////////////

    static void LateLoadLevel(string name)
    {
        LoadLevelLateLoad levelLateLoader = CreateLoadLevelLateLoad();       
        levelLateLoader.LoadLevel(name);
    }

    static void LateLoadLevel(int index)
    {
        LoadLevelLateLoad levelLateLoader = CreateLoadLevelLateLoad();       
        levelLateLoader.LoadLevel(index);   
    }

    ////////////////////////////////////////////////////////////////////////////////////////

    static LoadLevelLateLoad CreateLoadLevelLateLoad()
    {
        GameObject levelLateLoaderGameObject = new GameObject("LevelLateLoader");
        return levelLateLoaderGameObject.AddComponent<LoadLevelLateLoad>();
    }

    static void CreateLoadingScreen(string loadingScreenPath)
    {
        GameObject loadingScreen = Resources.Load<GameObject>(loadingScreenPath);

        if (loadingScreen == null)
        {
            throw new System.Exception("No loading screen prefab found at path: " + loadingScreenPath);
        }

        // Together with the next check, this requires exactly one LoadingScreen component on the
        // prefab.
        if (loadingScreen.GetComponent<LoadingScreen>() == null)
        {
            throw new System.Exception("The loading screen prefab that you are trying to load does not have either *LoadingScreenOnGUI* or *LoadingScreenUI* attached: " + loadingScreen);
        }

        if (loadingScreen.GetComponents<LoadingScreen>().Length > 1)
        {
            throw new System.Exception("The loading screen prefab that you are trying to load should only have one of either *LoadingScreenOnGUI* or *LoadingScreenUI* attached, instead it has multiple: " + loadingScreen);
        }
            
        if (loadingScreen == null)
        {
            throw new System.Exception("The supplied path is not correct: " + loadingScreenPath);
        }

        GameObject loadingScreenInstantiated = (GameObject)MonoBehaviour.Instantiate(loadingScreen);
        // Keeps the prefab's name instead of the "(Clone)" suffix.
        loadingScreenInstantiated.name = loadingScreen.name;
    }

    static public bool CompletionCheck(int percentage)
    {
        // Any value of 100 or more counts as complete, e.g. 101 also closes the screen.
        if (percentage >= 100)
        {
            return true;
        }
        return false;
    }            
}
