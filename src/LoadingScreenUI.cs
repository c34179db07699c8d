/*
 * Shows loading progress with uGUI by setting a Text to the percentage and shrinking a
 * RectTransform bar from its authored size. Start records the bar's position and width as the 100%
 * reference before the base class sets 0%.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingScreenUI : LoadingScreen 
{ 
    public Text LoadingText;
    public RectTransform LoadingBar;
    Vector2 loadingBarPosAtStart;
    float loadingBarWidthAtStart;

    void Start()
    {
        if (LoadingBar == null)
        {
            throw new System.Exception("You need to assign the variable *LoadingBar* in the inspector: " + gameObject);
        }

        if (LoadingText == null)
        {
            throw new System.Exception("You need to assign the variable *LoadingText* in the inspector: " + gameObject);
        }

        // These must be read before base.Start, because base.Start immediately resizes the bar to
        // 0%.
        loadingBarPosAtStart = LoadingBar.anchoredPosition;
        loadingBarWidthAtStart = LoadingBar.sizeDelta.x;
        base.Start();       
    }

    protected override void UpdateLoadingText(int percentage)
    {
        LoadingText.text = percentage + "%";
    }

    protected override void UpdateLoadingBar(int percentage)
    {
        float newBarWidth = loadingBarWidthAtStart * percentage * 0.01f;
        LoadingBar.sizeDelta = new Vector2(newBarWidth, LoadingBar.sizeDelta.y);

        // Moves the centre left by half the missing width so that a centre-pivoted bar keeps its
        // left edge fixed, e.g. width 400 at 25% becomes 100 wide and shifts by -150.
        float newBarPosX = loadingBarPosAtStart.x - (loadingBarWidthAtStart - newBarWidth) * 0.5f;
        LoadingBar.anchoredPosition = new Vector2(newBarPosX, LoadingBar.anchoredPosition.y);
    }
}
