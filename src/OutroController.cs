/*
 * Plays the outro: each sprite in turn slides to the origin with its scale tied to its depth; on
 * arrival the screen fades, the sprite is moved away, the screen fades back and the next sprite
 * starts, and after the last one the Credits object scrolls. Clicking this object flies it along
 * the iTween path firstPath.
 */
using UnityEngine;

public class OutroController : MonoBehaviour
{
    public string nextSceneName = string.Empty;
    public GameObject[] sprites;

    private int count;
   
    private Vector3 startPos = new Vector3(0, 0, -5);
    private Vector3 endPos = Vector3.zero;
    private float speed = 2f;
    private bool move = true;
    public Vector3 sameAsStartPosition;
    public int flytime;
    private float bScale = 1f;
    public float characterScale;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Own scale follows depth, e.g. z = -5 with characterScale 0.2 gives 1.
        bScale = Mathf.Abs(transform.position.z) * characterScale;
       
        transform.localScale = new Vector3(bScale, bScale, bScale);
        
        if (move)
        { 
        // Sprite scale is 1.6 at z = -5 and 1.1 at the origin; at 2 units per second a 5-unit trip
        // takes 2.5 seconds.
        float size = 1 + ((1 + Mathf.Abs(sprites[count].transform.position.z)) * 0.1f);

        float step = speed * Time.deltaTime; // calculate distance to move
        sprites[count].transform.position = Vector3.MoveTowards(sprites[count].transform.position, endPos, step);
        sprites[count].transform.localScale = new Vector3(size, size, size);
        }
        // MoveTowards lands exactly on the target, so equality holds; clearing move makes the fade
        // start once per sprite.
        if (sprites[count].transform.position == endPos  && move)
        {
            move = false;
            Camera.main.GetComponent<Fading>().BeginFade(1);
            Invoke("FadeIn", 0.8f);
        }
    }

    void FadeIn()
    {

        sprites[count].transform.position = startPos;
        Camera.main.GetComponent<Fading>().BeginFade(-1);
       
        sprites[count].transform.position = new Vector3(0, 0, -100);

        
        if (sprites.Length -1 == count)
        {
           //credits

            GameObject.Find("Credits").GetComponent<Credits>().ScrollCredits();
           

            
        }else
        {
            move = true;
        }

        //update counter
        if (count < sprites.Length - 1)
        {
            count = count + 1;
        }
        
    }

    void OnMouseDown()
    {
        // Requires a summed per-axis distance under 0.05, so a click mid-flight doesn't restart
        // the path.
        if (DestinationReached(sameAsStartPosition, transform.position)) //starter flyet bare hvis personen er tilbake til startpunkt
        {
            
            iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("firstPath"),
                                                  "time", flytime,
                                                  "easetype", iTween.EaseType.linear,
                                                  "orienttopath", true));
        }
    }

    bool DestinationReached(Vector3 v, Vector3 u)
    {
        float distance = 1.0f;
        distance = Mathf.Abs(v.x - u.x)
                    + Mathf.Abs(v.y - u.y)
                    + Mathf.Abs(v.z - u.z);

        if (Mathf.Abs(distance) < 0.05f)
        {//destination reached
            return true;
        }
        return false;
    }
}
