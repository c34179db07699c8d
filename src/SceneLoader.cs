/*
 * Builds a scene from a list of Resources prefab paths, instantiating one prefab per frame and
 * reporting progress to the persistent loading screen. Awake clears SceneLoad.LoadingIsDone so
 * SceneLoadBehaviour scripts hold back. Start records the total count and reports an initial 1%.
 * Update then loads one path at a time, removes it from the list and reports the completed share.
 * Once the list is empty the component destroys itself, and OnDestroy sets the flag back to true
 * and releases the waiting scripts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneLoader : MonoBehaviour 
{    
    /// <summary>
    /// Consumed as loading proceeds, so after loading this list is empty.
    /// </summary>
    public List<string> ScenePrefabsPaths;

    /// <summary>
    /// A small nonzero value shows movement without reaching the 100% that closes the screen.
    /// </summary>
    const int percentageOnSceneChange = 1;
    private int numberOfSceneObjectsAtStart;
    LoadingScreen loadingScreen;
    IList<GameObject> sceneGameObjects = new List<GameObject>();

    void Awake()
    {
        SceneLoad.LoadingIsDone = false;
    }

    void Start()
    {
        if (ScenePrefabsPaths == null || ScenePrefabsPaths.Count == 0)
        {
            Debug.LogError("SceneLoader - No *ScenePrefabs* were assigned in the inspector so script was removed");
            // Destroying here still runs OnDestroy, so LoadingIsDone is restored and waiting
            // scripts are not stuck.
            Destroy(this);
            return;
        }

        // Kept as the fixed denominator, because the list itself shrinks.
        numberOfSceneObjectsAtStart = ScenePrefabsPaths.Count;
        SetupSceneAndScenePrefabs();
        UpdateLoadingScreenAtStart();        
    }

    void SetupSceneAndScenePrefabs()
    {
        RemoveEditorTaggedObjectsFromScene();
    }

    void UpdateLoadingScreenAtStart()
    {
        loadingScreen = FindObjectOfType<LoadingScreen>();

        if (loadingScreen == null)
        {
            Debug.LogError("An instance of *LoadingScreen* does not exist! Level must be loaded via SceneLoad.LoadLevel() (script removed)");
            Destroy(this);
            return;
        }

        loadingScreen.UpdateLoadingPercentage(percentageOnSceneChange);
    }

    void RemoveEditorTagFromScenePrefab(GameObject scenePrefab)
    {
        scenePrefab.tag = "Untagged";
    }

    void RemoveEditorTaggedObjectsFromScene()
    {
        GameObject[] editorTaggedObjects = GameObject.FindGameObjectsWithTag("EditorOnly");
        for (int i = 0; i < editorTaggedObjects.Length; i++)
        {
            Destroy(editorTaggedObjects[i]);
        }
    }

    void InstantiateScene(string scenePrefabPath)
    {
        GameObject ScenePrefab = Resources.Load<GameObject>(scenePrefabPath);

        if (ScenePrefab == null)
        {
            throw new System.Exception("The prefab does not exist at location: " + scenePrefabPath + ". Please ensure that the prefab is dragged into the inspector from the Project Assets and not the Hierarchy. Re-assign prefabs in the inspector if the prefabs have been moved");
        }

        RemoveEditorTagFromScenePrefab(ScenePrefab);
        GameObject sceneObject = Instantiate(ScenePrefab) as GameObject;
        // Drops the "(Clone)" suffix Unity adds to instance names.
        sceneObject.name = ScenePrefab.name;
        ManageSceneCollections(sceneObject, scenePrefabPath);
    }
            
    void ManageSceneCollections(GameObject sceneObject, string scenePrefabPath)
    {
        sceneGameObjects.Add(sceneObject);
        // Removes the first matching entry, which is always index 0 because Update passes
        // ScenePrefabsPaths[0], even when a path is duplicated.
        ScenePrefabsPaths.Remove(scenePrefabPath);
    }

    void UpdateLoadingScreen()
    {
        if (loadingScreen == null)
        {
            Debug.LogError("An instance of *LoadingScreen* does not exist! Level must be loaded via SceneLoad.LoadLevel() (script removed)");
            Destroy(this);
            return;
        }

        // E.g. with 4 paths, after the first load 3 remain and the result is (1 - 3/4) * 100 = 25;
        // the last load gives exactly 100, which triggers completion.
        float percentageLoaded = (1 - (float)ScenePrefabsPaths.Count/ (float)numberOfSceneObjectsAtStart) * 100;
        loadingScreen.UpdateLoadingPercentage((int)percentageLoaded);
    }

    void Update() 
    {
        // Only one prefab is loaded per frame, so the loading screen can redraw between steps.
        if (ScenePrefabsPaths.Count > 0)
        {
            InstantiateScene(ScenePrefabsPaths[0]);
            UpdateLoadingScreen();
        }
        else
        {
            // Ends the build loop at once; OnDestroy then marks loading as done.
            DestroyImmediate(this);
            return;
        }
    }         

    void OnDestroy()
    {
        SceneLoad.LoadingIsDone = true;
    }
}
