/*
 * Flies the object along firstPath over flytime seconds from Start, scales it each frame by its
 * distance from z = 0, and on first reaching sameAsLastiTweenNodeFirstPath disables every renderer
 * beneath it so it vanishes at the end of the path.
 */
using UnityEngine;

public class ButterflyOutro : MonoBehaviour {

	private Animation anim;
	public Vector3 sameAsLastiTweenNodeFirstPath;
	bool doOnce;
	public int flytime;
	public float characterScale = 1;
	private float scale=1;
	
	void Start () {
		anim = GetComponent<Animation> ();
		anim.CrossFade("fly_cycle");
		doOnce = true;
		iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("firstPath"), "time", flytime, "easetype", iTween.EaseType.linear, "orienttopath", true, "looktime", 2)); 
	}
	
	void Update () {
	
		scale = Mathf.Abs(transform.position.z)*characterScale;
    	transform.localScale = new Vector3(scale, scale, scale);

		if (DestinationReached(sameAsLastiTweenNodeFirstPath, transform.position) && doOnce) {
			StarTransform();
			doOnce = false;			
		} 
	}
	
	bool DestinationReached(Vector3 v, Vector3 u) {
		float distance = 1f;
		distance = Mathf.Abs(v.x - u.x) + 
					Mathf.Abs(v.y - u.y) + 
					Mathf.Abs(v.z - u.z); 
		// This arrival threshold of 0.05 on the summed axis offsets is looser than the 0.02 used
		// by the other butterfly scripts.
		if (Mathf.Abs(distance) < 0.05f) {
			return true;
		} else {
			return false;
		}
	}	
	
	void StarTransform() {
		if (GetComponentsInChildren<SkinnedMeshRenderer>() != null) {
			// GetComponentsInChildren includes this object itself and, by default, only active
			// children.
			foreach (SkinnedMeshRenderer mesh in GetComponentsInChildren<SkinnedMeshRenderer>()) {
				mesh.enabled = false;
			}
		}
		if (GetComponentsInChildren<MeshRenderer>() != null) {
			foreach (MeshRenderer mesh in GetComponentsInChildren<MeshRenderer>()) {
				mesh.enabled = false;
			}
		}
		if (GetComponentInChildren<MeshRenderer>() != null) {
				GetComponentInChildren<MeshRenderer>().enabled = false;
		}
		if (GetComponentInChildren<SkinnedMeshRenderer>() != null) {
				GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
		}
	}
}
