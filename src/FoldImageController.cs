using UnityEngine;

public class FoldImageController : MonoBehaviour {

    public Texture2D norsk;
    public Texture2D english;
    // Use this for initialization
    void Start () {
        // The language is read once at start; _MainTex gets the matching fold image.
        if (SharedConstants.GetEnglish())
        {
            renderer.material.SetTexture("_MainTex", english);
        } else
        {
            renderer.material.SetTexture("_MainTex", norsk);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
