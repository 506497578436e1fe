using UnityEngine;

/// <summary>
/// On the main camera: the settled butterfly's tap folds the page, and once the fold has had its
/// time the page turns.
/// </summary>
public class FoldController : MonoBehaviour {

    public GameObject foldMesh;
    public float foldTime = 2f;

    public void StartFolding()
    {
        // Every morph and animation under the fold object starts, as in FoldPlayground.
        foreach (MegaMorph m in foldMesh.GetComponentsInChildren<MegaMorph>())
        {
            m.animate = true;
        }
        foreach (Animation a in foldMesh.GetComponentsInChildren<Animation>())
        {
            a.Play();
        }
        Invoke("TurnPage", foldTime);
    }

    /// <summary>
    /// SceneTransition on GFX hides the page's sprites, slides the next page in and loads it.
    /// </summary>
    void TurnPage()
    {
        SceneTransition.SetGoToNextScene(true);
    }
}
