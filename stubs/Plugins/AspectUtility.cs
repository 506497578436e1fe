// Stand-in for the AspectUtility script: only its static inset, the share of the screen height that
// letterboxing keeps free; 0 keeps the GUI scale.
using UnityEngine;

public class AspectUtility : MonoBehaviour
{
    public static float inset;
}
