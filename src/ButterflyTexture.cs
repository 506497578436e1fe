/*
 * Fades the renderer's material alpha on each GUI pass and swaps its main texture from the first
 * entry of textures to the second once a fade-in is almost complete. Because alpha starts at 0
 * fading down, nothing shows until BeginFade(1) is called from outside.
 */
using UnityEngine;

public class ButterflyTexture : MonoBehaviour
{
    public Texture[] textures;
    private float alpha = 0.0f;
    public float fadeSpeed = 1.0f;
    private int fadeDir = -1;

    void Start()
    {
        renderer.material.SetTexture("_MainTex", textures[0]);
    }
    void OnGUI()
    {
        //set the colour's alpha value
        alpha += fadeDir * fadeSpeed * Time.deltaTime;
        alpha = Mathf.Clamp01(alpha);
        renderer.material.color = new Color(renderer.material.color.r,
                                            renderer.material.color.g,
                                            renderer.material.color.b,
                                            alpha);

        if (alpha > 0.99f)
        {
            renderer.material.SetTexture("_MainTex", textures[1]);
            // Setting alpha back to 1 and the direction to -1 makes the second texture fade out
            // and keeps this branch from firing again.
            BeginFade(-1);
        }

    }

    public void BeginFade(int direction)
    {
        if (direction == 1)
        {
            alpha = 0.0f;
        }  else
        {
            alpha = 1.0f;
        }
        

        fadeDir = direction;
    }

   
}
