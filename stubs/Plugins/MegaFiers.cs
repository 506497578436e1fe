// Stand-ins for the MegaFiers plug-in's types that the book names: MegaMorph, a morph whose time
// runs while animate is set, and MegaModifiers and MegaBox3, which MegaModContext only holds.
using UnityEngine;

public class MegaMorph : MonoBehaviour
{
    public bool animate;
    public float animtime;

    void Update()
    {
        if (animate)
            animtime += Time.deltaTime;
    }
}

public class MegaModifiers : MonoBehaviour
{
}

public class MegaBox3
{
}
