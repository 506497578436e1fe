/*
 * Shows the sprites one at a time, moving the current one toward endPos and scaling it by its
 * depth. On arrival, the camera's Fading fades out, and half a second later FadeIn fades back in,
 * removes the sprite and advances to the next one. After the last sprite, nextSceneName is loaded;
 * Backspace loads previousSceneName.
 */
using UnityEngine;

public class IntroController : MonoBehaviour
{
    public GameObject[] sprites;
    int count = 0;
    Vector3 startPos = Vector3.zero;
    Vector3 endPos = new Vector3(0, 0, -4f);
    float speed = 2.0f;
    bool move = true;
    public string nextSceneName = "";
    public string previousSceneName = "";
 

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (move)
        {
            // Scale is 1 plus a tenth of (1 + |z|), so it is 1.1 at z=0 and 1.5 at the endPos
            // depth of -4.
            float zscale = 1 + (1 + Mathf.Abs(sprites[count].transform.position.z)) * 0.1f;
            float step = speed * Time.deltaTime;
            sprites[count].transform.position = Vector3.MoveTowards(sprites[count].transform.position, endPos, step);
            sprites[count].transform.localScale = new Vector3(zscale, zscale, zscale);
        }

        // Exact equality holds because MoveTowards lands on the target once the remaining distance
        // fits within one step.
        if (sprites[count].transform.position == endPos && move)
        {
            move = false;
            Camera.main.GetComponent<Fading>().BeginFade(1);
            Invoke("FadeIn", 0.5f);
        }

        if(Input.GetKeyDown(KeyCode.Backspace))
        {
            Application.LoadLevel(previousSceneName);
        }
    }

    void FadeIn()
    {
        Camera.main.GetComponent<Fading>().BeginFade(-1);
        // Moving the finished sprite to z=-100 takes it off endPos.
        sprites[count].transform.position = new Vector3(0, 0, -100);

        
            if (sprites.Length - 1 == count)
            {
                Application.LoadLevel(nextSceneName);
            }
            else
            {
                move = true;
            }
            
        
        
        // count stops at the last index, so after the final sprite the scene load is the only way
        // on.
        if (count < sprites.Length-1) { 
            count++;
        }
    }



}
