using UnityEngine;

public class ChooseCredits : MonoBehaviour {

    public Sprite englishCredits;
    public Sprite norskCredits;

    // Use this for initialization
    void Start () {
	// Only the first SpriteRenderer on this object or its children gets the sprite for the chosen
	// language.
	if (SharedConstants.GetEnglish())
        {
            GetComponentInChildren<SpriteRenderer>().sprite = englishCredits;
        } else
        {
            GetComponentInChildren<SpriteRenderer>().sprite = norskCredits;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
