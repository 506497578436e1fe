using UnityEngine;
public class FoldPlayground : MonoBehaviour {

    public GameObject[] foldMeshes;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(Input.GetKeyDown(KeyCode.Q))
        {
            NextFold(0);
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            NextFold(1);
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            NextFold(2);
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            NextFold(3);
        }
        if (Input.GetKeyDown(KeyCode.T))
        {
            NextFold(4);
        }
        if (Input.GetKeyDown(KeyCode.Y))
        {
            NextFold(5);
        }
        if (Input.GetKeyDown(KeyCode.U))
        {
            NextFold(6);
        }
        if (Input.GetKeyDown(KeyCode.I))
        {
            NextFold(7);
        }
        if (Input.GetKeyDown(KeyCode.O))
        {
            Reset();
        }
    }

   

    /// <summary>
    /// Starts every MegaMorph and every Animation found on the entry and its children.
    /// </summary>
    private void NextFold(int j)
    {
       
        // GetComponentsInChildren returns an empty array when nothing matches, so the loop then
        // does nothing.
        if (foldMeshes[j].GetComponentsInChildren<MegaMorph>() != null)
        {
            foreach (MegaMorph m in foldMeshes[j].GetComponentsInChildren<MegaMorph>())
            {
                m.animate = true;
            }
        }

        if (foldMeshes[j].GetComponentsInChildren<Animation>() != null)
        {
            foreach (Animation a in foldMeshes[j].GetComponentsInChildren<Animation>())
            {
                a.Play();
            }
        }

        // The first Animation found is played again after the loop above has already played it.
        if (foldMeshes[j].GetComponentInChildren<Animation>() != null)
        {
            foldMeshes[j].GetComponentInChildren<Animation>().Play();
        }
    }
    private void NextFold2(int j)
    {

        if (foldMeshes[j].GetComponentsInChildren<MegaMorph>() != null)
        {
            foreach (MegaMorph m in foldMeshes[j].GetComponentsInChildren<MegaMorph>())
            {
                m.animate = true;
            }
        }
        if(foldMeshes[j].GetComponent<MegaMorph>() != null)
        {
            foldMeshes[j].GetComponent<MegaMorph>().animate = true;
        }
        if (foldMeshes[j].GetComponent<Animation>() != null)
        {
            foldMeshes[j].GetComponent<Animation>().Play();
        }
    }

    /// <summary>
    /// Reloading the scene returns every fold mesh to the state it had when the scene loaded.
    /// </summary>
    private void Reset()
    {
        Application.LoadLevel(Application.loadedLevelName);
    }
}
