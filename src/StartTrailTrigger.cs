/*
 * Switches off emission of the first particle system under butterfly_s2 at start, then after
 * startTrailIn seconds switches it back on and has every CrossFade beneath butterfly_s2 cross-fade
 * to myTexture with myUVOffset and myScale.
 */
using UnityEngine;

public class StartTrailTrigger : MonoBehaviour {

    public Texture myTexture;
    public Vector2 myUVOffset;
    public Vector2 myScale;

    public float startTrailIn;

	// Use this for initialization
    void Start () {
        GameObject.Find("butterfly_s2").gameObject.GetComponentInChildren<ParticleSystem>().enableEmission = false;
        Invoke("StartTrail", startTrailIn);
	}
	
    void StartTrail()
    {
        GameObject.Find("butterfly_s2").gameObject.GetComponentInChildren<ParticleSystem>().enableEmission = true;
        
        //do cross fade
        CrossFade[] childs = GameObject.Find("butterfly_s2").gameObject.GetComponentsInChildren<CrossFade>();
        foreach (CrossFade script in childs)
        {
            script.CrossFadeTo(myTexture, myUVOffset, myScale);
        }
    }
}
