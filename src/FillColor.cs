/*
 * Fades a sprite in from transparent to the alpha it was authored with once FillTest is called.
 * Separately, it toggles an Animator's start flag through Fill and Reset.
 */
using UnityEngine;

public class FillColor : MonoBehaviour {
    bool fill = false;
    bool full = false;
    float alpha = 0.0f;
    float finalAlpha;
    Color origColor;
    public float fadeSpeed = 1.2f;
    /// <summary>
    /// Because this field is static, each Start overwrites it, and Fill and Reset act on the
    /// Animator of whichever instance started last.
    /// </summary>
    public static Animator animator;
    void Start()
    {
        animator = GetComponent<Animator>();
        // The authored alpha is saved as the fade target before the sprite is made transparent.
        finalAlpha = GetComponent<SpriteRenderer>().color.a;
        origColor = GetComponent<SpriteRenderer>().color;
        GetComponent<SpriteRenderer>().color = new Color(origColor.r, origColor.g, origColor.b, alpha);

    }
    void Update()
    {
        if (fill && !full)
        {
            alpha += fadeSpeed * Time.deltaTime;
            alpha = Mathf.Clamp01(alpha);
            // For example, an authored alpha of 0.6 at speed 1.2 is reached in half a second,
            // after which full stops further updates.
            if (alpha > finalAlpha)
            {
                alpha = finalAlpha;
                full = true;
            }
            GetComponent<SpriteRenderer>().color = new Color(origColor.r,
                                                origColor.g,
                                                origColor.b,
                                                alpha);
        }


    }
    public void FillTest()
    {
        fill = true;
    }

    public static void Fill()
    {
        animator.SetBool("start", true);
    }
    public void Reset()
    {
        animator.SetBool("start", false);
        full = false;
        animator.Play("notShowWater");
    }
}
