/*
 * Drives this object's AudioSource volume every frame. Until GoingHome is called, the volume rises
 * to maxVolume. Afterwards it decays slowly to silence.
 */
using UnityEngine;

public class FadeMusic : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
	
	}
	bool home = false;
    float fadeSpeed = 0.8f;
    float volume = 0.1f;
    float maxVolume = 0.1f;
    int fadeDir = 1;
	// Update is called once per frame
	void Update () {

        if (!home)
        {
            // With fadeDir 1 and speed 0.8, the volume climbs from 0 to the 0.1 cap in about an
            // eighth of a second.
            volume += fadeDir * fadeSpeed * Time.deltaTime;
            if (volume > maxVolume)
            {
                volume = maxVolume;
            }
            GetComponent<AudioSource>().volume = volume;
            // If the volume falls near zero while not home, it restarts from 0 rising.
            if (volume < 0.01f)
            {
                BeginFade(1);
            }
        } else
        {
            // At 0.05 per second, the volume falls from 0.1 to the 0.01 cutoff in about 1.8
            // seconds.
            volume -= 0.05f * Time.deltaTime;
            if (volume < 0.01f)
            {
                volume = 0f;
            }
            GetComponent<AudioSource>().volume = volume;
        }
        
    }

    /// <summary>
    /// Direction 1 starts from silence. Any other value starts from maxVolume.
    /// </summary>
    public void BeginFade(int direction)
    {
        if (direction == 1)
        {
            volume = 0f;
        } else
        {
            volume = maxVolume;
        }


        fadeDir = direction;
    }

    public void GoingHome()
    {
        this.home = true;
    }

}
