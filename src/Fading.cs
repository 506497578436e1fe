using UnityEngine;

/// <summary>
/// Draws a full-screen texture whose alpha fades: -1 clears it and 1 covers the screen.
/// </summary>
public class Fading : MonoBehaviour {

    public int sceneNumber;
    public Texture2D fadingTexture;
    float alpha = 0.0f;
    public float fadeSpeed = 1.0f;
    int drawDepth = -1000;
    int fadeDir = -1;
    // Use this for initialization
    void Start () {
        

        //The number of currentScene is only set to -1 when level is loaded in the beginning of the game. 
        //In that way, the scene will fadeIn when the game is loaded, but not when the level loads from another level
        //(if for example the script is triggered from a trigger area/user action)
        if (SharedConstants.GetCurrentScene() > sceneNumber || SharedConstants.GetCurrentScene() == -1 || SharedConstants.GetCurrentScene() == 0) {
            // Fade in when going back from a later scene, on game start (-1) or from scene 0.
            // Other entries keep alpha 0, so nothing covers the view.
            BeginFade(-1);
        }
        // Must be stored after the comparison above, which reads the previous scene.
        SharedConstants.SetCurrentScene(sceneNumber);
	}
     void OnGUI()
    {
        //set the colour's alpha value
        alpha += fadeDir * fadeSpeed * Time.deltaTime;
        alpha = Mathf.Clamp01(alpha);
        GUI.color = new Color(GUI.color.r,
                                GUI.color.g,
                                GUI.color.b,
                                alpha);

        // The low depth draws the cover above other GUI.
        GUI.depth = drawDepth;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadingTexture);

        if (alpha > 0.99f)
        {
            alpha = 1.0f;
        }

        // Pressing S saves a screenshot named after the current scene number.
        if (Input.GetKeyDown(KeyCode.S))
        {
            Application.CaptureScreenshot("Screenshot-" + SharedConstants.GetCurrentScene() + ".png");
        }

    }

    public void BeginFade(int direction)
    {
        if (direction == 1)
        {
            alpha = 0.0f;
        }
        else
        {
            alpha = 1.0f;
        }


        fadeDir = direction;
    }
}
