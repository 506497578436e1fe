/*
 * Draws back and home buttons on book pages in the same scaled 2048×1536 layout as the menu;
 * either click sets fadeOut on the main camera's VoiceController and hands the transition to
 * SceneTransition on the object named GFX.
 */
using UnityEngine;

public class inGameHUD : MonoBehaviour {

    public static float screenWidth = 2048;
    public static float screenHeight = 1536;

    public Texture2D prev;
    public Texture2D home;

    float horizRatio, vertRatio;
    Vector3 mVector;


    void Start()
    {
    }

    void Update()
    {
        
    }

    void OnGUI()
    {
        horizRatio = Screen.width / inGameHUD.screenWidth;
        vertRatio = Screen.height / inGameHUD.screenHeight / (1f + AspectUtility.inset);

        mVector.Set(horizRatio, vertRatio, 1.0f);

        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, mVector);

        if (GUI.Button(new Rect(230, 20, 2 * prev.width / 3, 2 * prev.height / 3), prev, GUIStyle.none))
        {
            Camera.main.GetComponent<VoiceController>().fadeOut = true;
            GameObject gfx = GameObject.Find("GFX");
            gfx.GetComponent<SceneTransition>().GoToPrevScene();
        }
        // Both buttons draw at two-thirds texture size; home's x subtracts the full width, so e.g.
        // a 150-wide texture spans 1668 to 1768, 280 from the right.
        if (GUI.Button(new Rect(inGameHUD.screenWidth - 230 - home.width, 30, 2 * home.width / 3, 2 * home.height / 3), home, GUIStyle.none))
        {
            Camera.main.GetComponent<VoiceController>().fadeOut = true;
            GameObject gfx = GameObject.Find("GFX");
            gfx.GetComponent<SceneTransition>().GoHome();
        }

    }
}
