/*
 * Sets TextInChild's sprite to englishText or norskText once at Start, from the shared language
 * flag; a later language change doesn't affect a page already showing.
 */
using UnityEngine;

public class TextController : MonoBehaviour 
{
    public GameObject TextInChild;
    public Sprite englishText;
    public Sprite norskText;

    private bool english;
	// Use this for initialization
    void Start()
    {
        english = SharedConstants.GetEnglish();
        if (english)
        {
            TextInChild.GetComponent<SpriteRenderer>().sprite = englishText;
        }
        else
        {
            TextInChild.GetComponent<SpriteRenderer>().sprite = norskText;
        }
    }
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
