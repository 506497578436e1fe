/*
 * Looks up two light objects by name at start and, through Invoke, begins their FillColor fades 14
 * and 14.5 seconds later, so the box light appears first.
 */
using UnityEngine;

public class MagicColor : MonoBehaviour {
    GameObject lBox, lChar;
	// Use this for initialization
	void Start () {
        lBox = GameObject.Find("LightFromBox");
        lChar = GameObject.Find("LightAtCharacters");
        Invoke("FadeInLightFromBox", 14f);
        Invoke("FadeInLightAtCharacters", 14.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void FadeInLightFromBox()
    {
        lBox.GetComponent<FillColor>().FillTest();
    }
    void FadeInLightAtCharacters()
    {
        lChar.GetComponent<FillColor>().FillTest();
    }
}
