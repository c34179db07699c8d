/*
 * Draws an immediate-mode GUI loading screen: a stretched full-screen background, a "LOADING:"
 * caption, and a bar with the percentage written over it. The base class pushes each new
 * percentage through the two overrides, which only store text and a fill fraction. OnGUI then
 * reads those stored values on every GUI pass.
 */
using UnityEngine;

public class LoadingScreenOnGui : LoadingScreen 
{    
    public Texture Background;
    public int FontSize = 30;
    public Texture2D barBackgroundTexture;
    public Texture2D barTexture;
    public Vector2 barOffsetFromCenter = new Vector2(0, 0);
    public Vector2 barSize = new Vector2(600, 30);
    string loadingPercentage = "100%";
    float amountLoaded;
    GUIStyle loadingTextStyle;

    void Start()
    {
        loadingTextStyle = new GUIStyle();
        loadingTextStyle.fontSize = FontSize;
        loadingTextStyle.alignment = TextAnchor.MiddleCenter;
        loadingTextStyle.fontStyle = FontStyle.Bold;
        // This Start hides the base one rather than overriding it, so base.Start must be called
        // here, or the screen is never kept across the load and never set to 0%.
        base.Start();
    }

    protected override void UpdateLoadingText(int percentage)
    {
        loadingPercentage = percentage + "%";
    }

    protected override void UpdateLoadingBar(int percentage)
    {
        // Turns a percentage into the bar's fill fraction, e.g. 45 gives 0.45.
        amountLoaded = percentage * 0.01f;
    }

    void OnGUI()
    {
        Vector2 ScreenDim = new Vector2(Screen.width, Screen.height); 
        DrawBackground(ScreenDim);
        DrawLoadingBarAndText(ScreenDim);
    }

    void DrawBackground(Vector2 screenDimentions)
    {
        if (Background == null)
        {
            // The check runs on every OnGUI pass, so a missing texture throws repeatedly rather
            // than once.
            throw new System.Exception("Assign a Texture in the inspector.");
        }
            
        GUI.DrawTexture(new Rect(0, 0, screenDimentions.x, screenDimentions.y), Background, ScaleMode.StretchToFill, true, 0);
    }

    void DrawLoadingBarAndText(Vector2 screenDimentions)
    {
        if (barBackgroundTexture == null || barTexture == null)
        {
            throw new System.Exception("You must assign a bar background texture and a bar texture in the inspector!");
        }

        // Centres the bar and then applies the offset, e.g. a 1920-wide screen with the default
        // 600-wide bar and no offset gives x = (1920 - 600) * 0.5 = 660.
        Vector2 loadingBarPos = new Vector2((screenDimentions.x - barSize.x) * 0.5f + barOffsetFromCenter.x, (screenDimentions.y - barSize.y) * 0.5f + barOffsetFromCenter.y);
        // The caption sits one bar height above the bar.
        GUI.Label(new Rect(loadingBarPos.x, loadingBarPos.y - barSize.y, barSize.x, barSize.y), "LOADING:", loadingTextStyle);
        // The group makes the following rects relative to the bar's top-left corner and clips
        // drawing to the bar.
        GUI.BeginGroup(new Rect(loadingBarPos.x, loadingBarPos.y, barSize.x, barSize.y));
        GUI.DrawTexture(new Rect(0, 0, barSize.x, barSize.y), barBackgroundTexture);
        // Only the filled part is drawn in the bar texture, e.g. 600 * 0.45 = 270 pixels wide.
        GUI.DrawTexture(new Rect(0, 0, barSize.x * amountLoaded, barSize.y), barTexture);
        GUI.Label(new Rect(0, 0, barSize.x, barSize.y), loadingPercentage, loadingTextStyle);
        GUI.EndGroup();

    }
}
