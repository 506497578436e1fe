/*
 * Sizes this RectTransform to the screen's pixel dimensions once, at start.
 */
using UnityEngine;

public class SetBackgroundSize : MonoBehaviour {
    
	void Start () {
        GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
	}

    void Update()
    {
    }
}
