/*
 * Base class for loading screens. Start keeps the screen alive across the level change and shows
 * 0%. SceneLoader later reports progress through UpdateLoadingPercentage, which forwards it to the
 * subclass's text and bar overrides and removes the screen once SceneLoad.CompletionCheck reports
 * done.
 */
using UnityEngine;
using System.Collections;

public abstract class LoadingScreen : MonoBehaviour 
{    
    protected abstract void UpdateLoadingText(int percentage);
    protected abstract void UpdateLoadingBar(int percentage);   
    /// <summary>
    /// When true, the screen stays for one second at 100% before it is destroyed.
    /// </summary>
    public bool HoldAtHundredPercent = true;

    protected void Start()
    {
        DontDestroyOnLoad(gameObject);
        UpdateLoadingPercentage(0);
    }

    public void UpdateLoadingPercentage(int percentage)
    {
        UpdateLoadingText(percentage);
        UpdateLoadingBar(percentage);

        // This check comes after the display update, so the final 100% is drawn before the screen
        // is removed.
        if (SceneLoad.CompletionCheck(percentage) == true)
        {
            DestroyLoadingScreen();        
        }
    }               

    protected IEnumerator DestroyAfterSecond()
    {
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }

    protected void DestroyLoadingScreen()
    {
        if (HoldAtHundredPercent == false)
        {
            Destroy(gameObject);
            return;
        }

        StartCoroutine(DestroyAfterSecond());
    }
}
