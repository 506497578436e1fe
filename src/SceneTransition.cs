/*
 * Moves between story pages: when the static goToNextScene is set, by Space or SetGoToNextScene,
 * child sprites are hidden and nextScene slides toward the origin at speed units per second, and
 * nextSceneName loads once it arrives. Backspace or GoToPrevScene, and GoHome, fade the camera and
 * load their scene 0.8 seconds later.
 */
using UnityEngine;

public class SceneTransition : MonoBehaviour
{
    public string nextSceneName = string.Empty;
    public string previousSceneName = string.Empty;
    public GameObject nextScene;
    public float speed;
	
	private Vector3 startPos = Vector3.zero;
	private Vector3 endPos = new Vector3(30, 0, 0);
    public static bool goToNextScene = false;
    private int currentVers;


	void Start () 
	{
        // The flag is static and survives scene loads, so each new scene clears it.
        goToNextScene = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
	    if (goToNextScene)
        {
                float step = speed * Time.deltaTime; // calculate distance to move

                foreach (SpriteRenderer childs in GetComponentsInChildren<SpriteRenderer>())
                {
                    childs.enabled = false;
                }

                nextScene.transform.position = Vector3.MoveTowards(nextScene.transform.position, startPos, step);
        }


        // Checked every frame regardless of the flag, so a nextScene already at the origin loads
        // at once.
        if (nextScene.transform.position == startPos)
        {
            Application.LoadLevel(nextSceneName);
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            goToNextScene = true;
        }

        if (Input.GetKeyDown(KeyCode.Backspace))
        {
            GoToPrevScene();
        }
        
	}

    public void PreviousScene()
    {
        Application.LoadLevel(previousSceneName);
    }


    public static void SetGoToNextScene(bool b)
    {
        goToNextScene = b;
    }

    public void GoToPrevScene()
    {

        Camera.main.GetComponent<Fading>().BeginFade(1);
        Invoke("PreviousScene", 0.8f);
        
    }

    public void GoHome()
    {

        Camera.main.GetComponent<Fading>().BeginFade(1);
        GameObject.Find("GameMusic").GetComponent<FadeMusic>().GoingHome();
        Invoke("GoToMenu", 0.8f);
    }
    public void GoToMenu()
    {
        Destroy(GameObject.Find("GameMusic").gameObject);
        Application.LoadLevel("MainMenu");
    }
}
