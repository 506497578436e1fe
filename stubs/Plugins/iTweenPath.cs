// Stand-in for the iTween plug-in's iTweenPath: a named path of nodes placed in a level.
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    public string pathName = "";
    public Vector3[] nodes = new Vector3[0];

    /// <summary>The nodes of the loaded level's path of that name, or null when there is none.</summary>
    public static Vector3[] GetPath(string requestedName)
    {
        foreach (iTweenPath path in FindObjectsOfType<iTweenPath>())
            if (path.pathName == requestedName)
                return path.nodes;
        return null;
    }
}
