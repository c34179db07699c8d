/*
 * Lazily created singleton that loads one level asynchronously with activation held back, and
 * exposes raw and smoothed progress. The coroutine starts the operation and sets
 * allowSceneActivation to false, so Unity parks progress at 0.9. Update moves the smoothed value
 * up at SmoothFactor per second, never past the real progress. The scene is activated on the
 * second frame that the smoothed value sits at 0.9.
 */
using UnityEngine;
using System.Collections;

public class SingletonLoadLevelAsync : MonoBehaviour
{
    bool mIsLoading;
    AsyncOperation mAsync;

    /// <summary>
    /// Smoothing rate in progress units per second; with 1.5, going from 0 to 0.9 takes at least
    /// 0.6 seconds.
    /// </summary>
    float mSmoothFactor = 1.5f;
    float mSmoothedProgress;
    /// <summary>
    /// Makes activation wait one extra frame after the smoothed value first reaches 0.9, so a bar
    /// driven by it can show full.
    /// </summary>
    bool mIsFirstSmoothProgressEnd = true;

    static SingletonLoadLevelAsync Instance = null;
    static GameObject Container = null;

    public bool IsLoading { get { return mIsLoading; } }

    public float SmoothFactor { get { return mSmoothFactor; }
        set { mSmoothFactor = value; }
    }

    public bool IsDone
    {
        get
        {
            if (null != mAsync)
            {
                return mAsync.isDone;
            }
            else
            {
                return false;
            }
        }
    }

    public float RawProgress
    {
        get
        {
            if (null != mAsync)
            {
                return mAsync.progress;
            }
            else
            {
                return 0;
            }
        }
    }

    public float SmoothProgress
    {
        get
        {
            return mSmoothedProgress;
        }
    }

    public float FullRawProgress
    {
        get
        {
            if (null != mAsync)
            {
                // Rescales the held-back range 0 to 0.9 to 0 to 1, e.g. 0.45 gives 0.5.
                return mAsync.progress / 0.9f;
            }
            else
            {
                return 0;
            }
        }
    }

    public float FullSmoothProgress
    {
        get
        {
            return mSmoothedProgress / 0.9f;
        }
    }

    void Start()
    {
    }

    void Update()
    {
        if (null != mAsync)
        {
            mSmoothedProgress += mSmoothFactor * Time.deltaTime;

            if (mSmoothedProgress > mAsync.progress)
            {
                // Clamping keeps the display from running ahead of the real load.
                mSmoothedProgress = mAsync.progress;
            }
        }

        // mSmoothedProgress only changes while mAsync is set, so mAsync is non-null whenever this
        // branch activates the scene.
        if (Mathf.Approximately(mSmoothedProgress, 0.9f))
        {
            if (mIsFirstSmoothProgressEnd)
            {
                mIsFirstSmoothProgressEnd = false;
            }
            else
            {
                mAsync.allowSceneActivation = true;
            }
        }
    }

    public static SingletonLoadLevelAsync GetInstance()
    {
        if (null == Instance)
        {
            Container = new GameObject("SingletonLoadLevelAsync");
            Instance = Container.AddComponent(typeof(SingletonLoadLevelAsync)) as SingletonLoadLevelAsync;
        }

        return Instance;
    }

    //- methodes.

    public bool LoadLevelAsync(int index)
    {
        // mIsLoading is never cleared in this class, so each instance accepts only one load
        // request.
        if (mIsLoading)
        {
            return false;
        }

        mIsLoading = true;

        StartCoroutine(loadLevelAsync(index));

        return true;
    }

    public bool LoadLevelAsync(string levelName) 
    {
        if (mIsLoading)
        {
            return false;
        }

        mIsLoading = true;
        
        StartCoroutine(loadLevelAsync(levelName));

        return true;
    }

    //- coroutines.

    private IEnumerator loadLevelAsync(int index)
    {
        mAsync = Application.LoadLevelAsync(index);
        // Holding activation keeps progress at 0.9 until Update releases it.
        mAsync.allowSceneActivation = false;
        yield return mAsync;
    }

    private IEnumerator loadLevelAsync(string levelName)
    {
        mAsync = Application.LoadLevelAsync(levelName);
        mAsync.allowSceneActivation = false;
        yield return mAsync;
    }
}
