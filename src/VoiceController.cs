/*
 * Narrates a page: at Start it plays the first clip for the chosen language, and with two or three
 * clips schedules the later verses from the clip lengths. Setting fadeOut ramps the volume down.
 */
using UnityEngine;

public class VoiceController : MonoBehaviour {

    public AudioClip[] norskeKlipp;
    public AudioClip[] englishClips;
 

    private int numberOfClips;
    private float[] waitForClip;
    private bool english = true;

    public bool ePage21;
    private float volume = 1;
    public bool fadeOut;

    void Start()
    {
        
        english = SharedConstants.GetEnglish();

        // With narration off numberOfClips stays 0, so nothing plays and no verses are scheduled.
        if (SharedConstants.GetVoice())
        {
            if(english)
            {
                numberOfClips = englishClips.Length;
                GetComponent<AudioSource>().PlayOneShot(englishClips[0]);
            }
            else 
            {
                numberOfClips = norskeKlipp.Length;
                GetComponent<AudioSource>().PlayOneShot(norskeKlipp[0]);
            }
        }
        

        if (numberOfClips > 1)
        {
            waitForClip = new float[numberOfClips];

            GetLengthOfClips();

            // Two clips: the second follows 1 second after the first ends, e.g. a 4 s clip gives 5
            // s; with ePage21 in English it starts 0.7 s before the end, at 3.3 s. Arrays longer
            // than three play only their first clip.
            if (numberOfClips == 2)
            {
                if (ePage21 && SharedConstants.GetEnglish())
                {
                    Invoke("Vers2", waitForClip[0] - 0.7f);
                }
                else
                {
                    Invoke("Vers2", 1 + waitForClip[0]);
                }
                
                
            }
            else if (numberOfClips == 3)
            {
                Invoke("Vers2", 1 + waitForClip[0]);
                // Third verse: one more second after the second ends, e.g. clips of 4 s and 3 s
                // give 5 s and 9 s.
                Invoke("Vers3", 2 + waitForClip[0] + waitForClip[1]);
            }
        }

        
    }

    void Update()
    {
        if (fadeOut)
        {
            // Falls 0.9 per second and snaps to 0 below 0.01; after the 0.8 s scene fade it is at
            // about 0.28.
            volume = volume - (0.9f * Time.deltaTime);
            if (volume < 0.01f)
                volume = 0;
            GetComponent<AudioSource>().volume = volume;
        }
    }

    void GetLengthOfClips()
    {
        if (english)
        {
            for (int i = 0; i < numberOfClips; i++)
            {
                waitForClip[i] = englishClips[i].length;
            }
        }
        else
        {
            for (int i = 0; i < numberOfClips; i++)
            {
                waitForClip[i] = norskeKlipp[i].length;
            }
        }
    }

    void Vers2()
    {
        if (english)
        {
            numberOfClips = englishClips.Length;
            GetComponent<AudioSource>().PlayOneShot(englishClips[1]);
        }
        else
        {
            numberOfClips = norskeKlipp.Length;
            GetComponent<AudioSource>().PlayOneShot(norskeKlipp[1]);
        }

    }

    void Vers3() 
    {
        if (english)
        {
            numberOfClips = englishClips.Length;
            GetComponent<AudioSource>().PlayOneShot(englishClips[2]);
        }
        else
        {
            numberOfClips = norskeKlipp.Length;
            GetComponent<AudioSource>().PlayOneShot(norskeKlipp[2]);
        }
    }

}
