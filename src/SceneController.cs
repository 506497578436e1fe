/*
 * Scenes are stacked one unit apart along z, and each frame the current one slides toward the
 * origin. Space parks the current scene at the back and advances the static index. Update notices
 * the higher index and pulls the later scenes one unit closer. Backspace starts a fade and, after
 * half a second, shifts the scenes back.
 */
using UnityEngine;

public class SceneController : MonoBehaviour 
{
	public GameObject[] scenes;

	public static int currentScene = 0;

	private int currentSceneController;

	[HideInInspector]
	public static Vector3 lastScenePos;
	[HideInInspector]
	public static Vector3 currentScenePos = Vector3.zero;
	private float speed = 1f;

	void Start () 
	{
		// With four scenes this is z=3, the last slot.
		lastScenePos = new Vector3(0, 0, (scenes.Length-1));
		SetUpScenePositions();
	}

	// Update is called once per frame
	void Update () 
	{
		// Comparing with the static index lets Update apply each forward move once, a frame after
		// it happens.
		if (currentSceneController < currentScene) 
		{
			UpdateScenePositions();
			currentSceneController = currentScene;
		}

		// At speed 1 a scene one unit away takes about a second to arrive.
		float step = speed * Time.deltaTime;
		scenes[currentScene].transform.position = Vector3.MoveTowards(scenes[currentScene].transform.position, currentScenePos, step);

		//debug add below here to skip routing in the game
		if (Input.GetKeyDown(KeyCode.Backspace) && currentScene != 0 && !IsInvoking("PreviousScene")) { // call previous scene
			FadeToPreviousScene();
		}
		if (Input.GetKeyDown(KeyCode.Space) && currentScene != scenes.Length - 1) 
		{
			if (scenes[currentScene+1].GetComponentInChildren<FillColor>() != null) 
			{
				scenes[currentScene+1].GetComponentInChildren<FillColor>().Reset();
			}
			scenes[currentScene].transform.position = lastScenePos;
			currentScene++;
		}

	}

	private void SetUpScenePositions () {
		int i = 0;
		foreach (var s in scenes) {
			s.transform.position = new Vector3(0, 0, i);
			i++;
		}
	}

	private void UpdateScenePositions () {
		int i = 0;
		foreach (var s in scenes) {
			if (i < currentScene) {
				s.transform.position = lastScenePos;
			}
			else if (i > currentScene) {
				s.transform.position = new Vector3(0, 0, s.transform.position.z - 1);
			}
			i++;
		}

	}

	private void PreviousScene () {

		currentScene--;
		int i = 0;
		foreach (var s in scenes) {
				if (i != currentScene) {
					s.transform.position = new Vector3(0, 0, s.transform.position.z +1);	
				}
				i++;
		}
		scenes[currentScene].transform.position = currentScenePos;
		currentSceneController = currentScene;
		Camera.main.GetComponent<Fading>().BeginFade(-1);
	}

	public void FadeToPreviousScene ()
	{
		if (scenes[currentScene-1].GetComponentInChildren<FillColor>() != null) 
		{
			scenes[currentScene-1].GetComponentInChildren<FillColor>().Reset();
		}
		Camera.main.GetComponent<Fading>().BeginFade(1);
		// Update's IsInvoking check stops a second Backspace from queuing another call during this
		// delay.
		Invoke ("PreviousScene", 0.5f);
	}
}
