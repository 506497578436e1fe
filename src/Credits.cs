/*
 * Moves this object along the creditsPath iTween path once ScrollCredits is called. When the
 * object passes fadeOutMusicAt, it starts fading the GameMusic object's volume, and when it
 * reaches sameAsLastNodeInPath it stops that music and loads MainMenu. Both points use a loose
 * distance check, so they must lie on or very near the path.
 */
using UnityEngine;

public class Credits : MonoBehaviour
{
    public int scrollTime;
    public Vector3 sameAsLastNodeInPath;
    public Vector3 fadeOutMusicAt;
    float volume = 0.1f;
    bool fade = false;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (fade)
        {
            // Starting from 0.1 and losing 0.1 per second, the volume hits the 0.01 cutoff after
            // about 0.9 seconds and then snaps to zero.
            volume -= 0.1f * Time.deltaTime;
            if(volume < 0.01f)
            {
                volume = 0f;
            }
            GameObject.Find("GameMusic").GetComponent<AudioSource>().volume = volume;
        }
        // Once the object has passed this point, fade stays true even after the object moves on.
        if (DestinationReached(fadeOutMusicAt, transform.position))
        {
            fade = true;
        }

        if (DestinationReached(sameAsLastNodeInPath, transform.position))
        {
            GameObject.Find("GameMusic").GetComponent<AudioSource>().Stop();
            Destroy(GameObject.Find("GameMusic").gameObject);
            Application.LoadLevel("MainMenu");
        }
    }

    bool DestinationReached(Vector3 v, Vector3 u)
    {
        float dist = 1;
        // Sums per-axis differences of the coordinates. For example, (1,2,0) against
        // (1.02,2.01,0) gives 0.03, which is under the 0.05 limit.
        dist = Mathf.Abs(v.x - u.x) + Mathf.Abs(v.y - u.y) + Mathf.Abs(v.z - u.z);
        if(Mathf.Abs(dist) < 0.05f)
        {
            return true;
        } else
        {
            return false;
        }
        
    }

    public void ScrollCredits()
    {
     
        // Linear easing keeps the scroll speed constant, covering the whole path in scrollTime
        // seconds.
        iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("creditsPath"), "time", scrollTime, "easetype", iTween.EaseType.linear));
    }
}
