// Stand-in for the CrossFade texture plug-in: CrossFadeTo blends the renderer's material from its
// texture to a new one over duration seconds; then the material's "_MainTex" is the new texture.
// Asked again for the texture it is already fading to, it goes on. The UV offset and scale are
// taken but nothing is drawn with them.
using UnityEngine;

public class CrossFade : MonoBehaviour
{
    public float duration = 1f;
    Texture target;
    float blend = 1f;

    public void CrossFadeTo(Texture texture, Vector2 offset, Vector2 scale)
    {
        if (texture == target)
            return;
        target = texture;
        blend = 0f;
    }

    void Update()
    {
        if (blend >= 1f)
            return;
        blend += Time.deltaTime / duration;
        if (blend >= 1f)
            renderer.material.SetTexture("_MainTex", target);
    }
}
