/*
 * Flies a butterfly with an Animation component along six named iTween paths in turn, calling
 * FillTest on a named scene object at each of five waypoints and, for three of them, on a matching
 * second object half a second later. Update compares the position with sameAsLastiTweenNodeInPath:
 * reaching entry i, once, starts the next path with flytime[i+1]. At the array's last entry the
 * butterfly turns to rest, may take a new texture and begins a repeating wing animation. A click
 * from one second after arrival starts the fold and disables its first mesh and skinned-mesh
 * renderers.
 */
using UnityEngine;

public class ButterflyFollow6 : MonoBehaviour {

	private Animation anim;
	/// <summary>
	/// Indices 0 to 4 are read directly, so the array needs at least five entries; its last entry
	/// is where the butterfly comes to rest.
	/// </summary>
	public Vector3[] sameAsLastiTweenNodeInPath;
	public bool colorButterfly = false;
	public Texture myTexture;
	public Vector2 myUVOffset;
	public Vector2 myScale;
	public int[] flytime = new int[6];
	public float characterScale = 0f;
	bool allowFold = false;
	/// <summary>
	/// One flag per intermediate waypoint, set true in Start and cleared when that waypoint's
	/// branch runs, so each path is started only once.
	/// </summary>
	bool[] doOnce = new bool[5];
	bool doOnce2 = true;
	
	private float scale=1;
	
	void Start () {
		anim = GetComponent<Animation> ();
		anim["liftoff"].speed = 0.1f;
		for (int i = 0; i < doOnce.Length; i++) {
			doOnce[i] = true;
		}
		// A zero-delay Invoke defers the first path until after Start has returned.
		Invoke("StartFlying", 0f);
	}
	
	void Update () {	
	
		scale = Mathf.Abs(transform.position.z)*characterScale;
    	transform.localScale = new Vector3(scale, scale, scale);


		// The else-if chain lets at most one waypoint fire per frame.
		if (DestinationReached(sameAsLastiTweenNodeInPath[0], transform.position) && doOnce[0]) {
			GameObject.Find("Bil-inni").GetComponent<FillColor>().FillTest();
			Invoke("FadeInCarOutside", 0.5f);
			iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("secondPath"), "time", flytime[1], "easetype", iTween.EaseType.linear, "orienttopath", true)); 
			doOnce[0] = false;				
		}  else if (DestinationReached(sameAsLastiTweenNodeInPath[1], transform.position) && doOnce[1]) {
			GameObject.Find("Dame").GetComponent<FillColor>().FillTest();
			iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("thirdPath"), "time", flytime[2], "easetype", iTween.EaseType.linear, "orienttopath", true)); 	
			doOnce[1] = false;			
		}  else if (DestinationReached(sameAsLastiTweenNodeInPath[2], transform.position) && doOnce[2]) {
			GameObject.Find("Skilt-inni").GetComponent<FillColor>().FillTest();
			Invoke("FadeInPosterOutside", 0.5f);
			iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("fourthPath"), "time", flytime[3], "easetype", iTween.EaseType.linear, "orienttopath", true));
			doOnce[2] = false;			
		}  else if (DestinationReached(sameAsLastiTweenNodeInPath[3], transform.position) && doOnce[3]) {
			GameObject.Find("Kasse-inni").GetComponent<FillColor>().FillTest();
			Invoke("FadeInFruitOutside", 0.5f);
			iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("fifthPath"), "time", flytime[4], "easetype", iTween.EaseType.linear, "orienttopath", true));
			doOnce[3] = false;
		}  else if (DestinationReached(sameAsLastiTweenNodeInPath[4], transform.position) && doOnce[4]) {
			GameObject.Find("Katt-inni").GetComponent<FillColor>().FillTest();		
			iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("sixthPath"), "time", flytime[5], "easetype", iTween.EaseType.linear, "orienttopath", true));
			doOnce[4] = false;
		}
		
		// This block has no flag, so the texture cross-fade (when colorButterfly is set) and the
		// rotation run on every frame the butterfly stays at the final node.
		if (DestinationReached(sameAsLastiTweenNodeInPath[sameAsLastiTweenNodeInPath.Length-1], transform.position)) {
			if (colorButterfly) {
				CrossFade[] crossFadeScript = GetComponentsInChildren<CrossFade>();
				foreach (CrossFade script in crossFadeScript) {
			    	script.CrossFadeTo(myTexture, myUVOffset, myScale);
			 	}
			}
			
			Vector3 targetDir = new Vector3(-90f,0f,0f);
			float step = 1f * Time.deltaTime;
			// Slerp with t = deltaTime closes a fixed share of the remaining angle each frame,
			// about 1/60 at 60 fps, so the turn to (-90, 0, 0) eases out instead of finishing at a
			// set time.
			transform.rotation = Quaternion.Slerp( transform.rotation, Quaternion.Euler(targetDir), step );
			if (doOnce2) {
				anim.CrossFade ("blafre");
				// The first repeat of "blafre" waits GetVoiceLength() + 0.5 s, and later repeats
				// follow every 2 s.
				InvokeRepeating("Blafre", GetVoiceLength() + 0.5f, 2);
				Invoke("AllowFold", 1f);
				doOnce2 = false;
			}
		}
		
    }
	
	/// <summary>
	/// Sums the differences over x, y and z; a total under 0.02 counts as arrived.
	/// </summary>
	bool DestinationReached(Vector3 v, Vector3 u) {
		float distance = 1f;
		// Manhattan distance: offsets of 0.01, 0.005 and 0.004 sum to 0.019, just under the
		// threshold.
		distance = Mathf.Abs(v.x - u.x) + 
					Mathf.Abs(v.y - u.y) + 
					Mathf.Abs(v.z - u.z); 
		if (Mathf.Abs(distance) < 0.02f) {
			return true;
		} else {
			return false;
		}
	}	
	
	void OnMouseDown() {
		// allowFold turns true only one second after arrival, so earlier clicks are ignored.
		if (DestinationReached(sameAsLastiTweenNodeInPath[sameAsLastiTweenNodeInPath.Length-1], transform.position) && allowFold) {
			Camera.main.GetComponent<VoiceController>().fadeOut = true;
			Camera.main.GetComponent<FoldController>().StartFolding();
			GetComponentInChildren<MeshRenderer>().enabled = false;
			GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
		}
	}
	
	void FadeInCarOutside() {
			GameObject.Find("Bil-utenfor").GetComponent<FillColor>().FillTest();			
	}
	
	void FadeInFruitOutside() {
			GameObject.Find("Kasse-utenfor").GetComponent<FillColor>().FillTest();
	}
	
	void FadeInPosterOutside() {
			GameObject.Find("Skilt-utenfor").GetComponent<FillColor>().FillTest();
	}
	
	void StartFlying() {
		anim.CrossFade("fly_cycle");
		iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("firstPath"), "time", flytime[0], "easetype", iTween.EaseType.linear, "orienttopath", true)); 
	}
	
	void Blafre() {
		anim.CrossFade("blafre");
	}
	
	float GetVoiceLength() {
		bool isEnglish = SharedConstants.GetEnglish();
		float voiceLength = 0;
		AudioClip[] audioClips;
		if (isEnglish) {
			audioClips = Camera.main.GetComponent<VoiceController>().englishClips;
		} else {
			audioClips = Camera.main.GetComponent<VoiceController>().norskeKlipp;
		}
		foreach (AudioClip clip in audioClips) {
			voiceLength += clip.length;
		}
		// Subtracts the total of all six flight times; e.g. clips of 20 s and 15 s with six
		// flytimes of 3 give 35 - 18 + 1 = 18.
		foreach (int time in flytime) {
			voiceLength -= time;
		}
		if (audioClips.Length == 2) {
			voiceLength ++;
		}
		else if (audioClips.Length == 3) {
			voiceLength += 2;
		}
		return voiceLength;
	}
	
	void AllowFold() {
		allowFold = true;
	}
}
