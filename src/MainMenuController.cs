/*
 * Draws the title menu with immediate-mode GUI in a fixed 2048×1536 layout scaled to the real
 * screen, letting the player choose a language, toggle music and narration, and start reading.
 * Choices are stored in SharedConstants statics that later scenes read, and music toggles also
 * mute or unmute the AudioSource on GameMusic at once. Reading fades the camera and music, then
 * loads Intro 0.8 seconds later.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {

    public static float screenWidth = 2048;
    public static float screenHeight = 1536;

    public Texture2D les;
    public Texture2D read;

    public Texture2D musikk;
    public Texture2D musikkAv;
    public Texture2D music;
    public Texture2D musicOff;

    public Texture2D forteller;
    public Texture2D fortellerAv;
    public Texture2D voice;
    public Texture2D voiceOff;

    public Texture2D english;
    public Texture2D norsk;

    private Rect readBounds;
    private Rect musicBounds;
    private Rect voiceBounds;
    private Rect englishBounds;
    private Rect norskBounds;

    public AudioClip loopMenu;
    public AudioClip playOnceInBook;
    public AudioClip loopInBook;

    float horizRatio, vertRatio;
    Vector3 mVector;


	// Use this for initialization
	void Start () {
        // Read, music and voice buttons sit on the bottom edge, centred 400 units left of, at, and
        // right of the middle; e.g. a 300-wide read texture gives x = 1024 - 400 - 150 = 474.
        readBounds = new Rect(MainMenuController.screenWidth / 2 - 400f - (read.width / 2), MainMenuController.screenHeight - read.height, read.width, read.height);
        musicBounds = new Rect(MainMenuController.screenWidth / 2 - (music.width / 2), MainMenuController.screenHeight - music.height, music.width, music.height);
        voiceBounds = new Rect(MainMenuController.screenWidth / 2 + 400f - (voice.width / 2), MainMenuController.screenHeight - voice.height, voice.width, voice.height);
        englishBounds = new Rect(MainMenuController.screenWidth -650, 0, english.width, english.height);
        norskBounds = new Rect(MainMenuController.screenWidth -500, 0, norsk.width, norsk.height);


        // Applies a music-off choice kept from earlier to GameMusic on entering the menu.
        if (!SharedConstants.music)
        {
            GameObject.Find("GameMusic").GetComponent<AudioSource>().mute = true;
        }
	}
	
	// Update is called once per frame
	void Update () {
        
	}


    void OnGUI()
    {
  
        // Virtual-to-real scale, e.g. a 1024-wide screen gives 0.5; the vertical ratio is also
        // divided by 1 + AspectUtility.inset.
        horizRatio = Screen.width / MainMenuController.screenWidth;
        vertRatio = Screen.height / MainMenuController.screenHeight / (1f + AspectUtility.inset);

        mVector.Set(horizRatio, vertRatio, 1.0f);

        // With the scale in GUI.matrix, every Rect below stays in virtual units; it must be set
        // before the first GUI.Button of the pass.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, mVector);

        if (GUI.Button(englishBounds, english, GUIStyle.none))
        {
            SharedConstants.SetEnglish(true);
        }
        if (GUI.Button(norskBounds, norsk, GUIStyle.none))
        {
            SharedConstants.SetEnglish(false);
        }

        // Read after the language buttons, so a language click changes the textures in the same
        // pass.
        if (SharedConstants.GetEnglish())
        {
            if (GUI.Button(readBounds, read, GUIStyle.none))
            {
                StartBook();
            }
            // Toggles show the current state's texture and flip it on click; music also mutes
            // GameMusic at once, while the voice flag only matters when a page's VoiceController
            // starts.
            if (SharedConstants.GetMusic())
            {
                if (GUI.Button(musicBounds, music, GUIStyle.none))
                {
                    SharedConstants.SetMusic(false);
                    GameObject.Find("GameMusic").GetComponent<AudioSource>().mute = true;
                }
            }
            else
            {
                if (GUI.Button(musicBounds, musicOff, GUIStyle.none))
                {

                    SharedConstants.SetMusic(true);
                    GameObject.Find("GameMusic").GetComponent<AudioSource>().mute = false;
                }
            }

            if (SharedConstants.GetVoice())
            {
                if (GUI.Button(voiceBounds, voice, GUIStyle.none))
                {
                    SharedConstants.SetVoice(false);
                }
            }
            else
            {
                if (GUI.Button(voiceBounds, voiceOff, GUIStyle.none))
                {

                    SharedConstants.SetVoice(true);
                }
            }


        }
        else //hvis norsk
        {

            if (GUI.Button(readBounds, les, GUIStyle.none))
            {
                StartBook();
            }
            if (SharedConstants.GetMusic())
            {
                if (GUI.Button(musicBounds, musikk, GUIStyle.none))
                {
                    SharedConstants.SetMusic(false);
                    GameObject.Find("GameMusic").GetComponent<AudioSource>().mute = true;
                }

            }
            else
            {
                if (GUI.Button(musicBounds, musikkAv, GUIStyle.none))
                {
                    SharedConstants.SetMusic(true);
                    GameObject.Find("GameMusic").GetComponent<AudioSource>().mute = false;
                }
            }

            if (SharedConstants.GetVoice())
            {
                if (GUI.Button(voiceBounds, forteller, GUIStyle.none))
                {
                    SharedConstants.SetVoice(false);
                }
            }
            else
            {
                if (GUI.Button(voiceBounds, fortellerAv, GUIStyle.none))
                {

                    SharedConstants.SetVoice(true);
                }
            }
        }
       
    }

    /// <summary>
    /// Starts the camera and music fades, then waits 0.8 seconds, the delay the other transitions
    /// also use, before loading.
    /// </summary>
    public void StartBook()
    {
        Camera.main.GetComponent<Fading>().BeginFade(1);
        GameObject.Find("GameMusic").GetComponent<FadeMusic>().BeginFade(-1);
        Invoke("ReadBook", 0.8f);
    }
    void ReadBook()
    {
        GameObject.Find("GameMusic").GetComponent<AudioSource>().Stop();
        // Loads by scene name, so Intro must be in the build's scene list.
        Application.LoadLevel("Intro");
    }
   
}
