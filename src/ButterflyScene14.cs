/*
 * Flies a butterfly through five iTween paths, calling FillTest on one rainbow object at each of
 * four waypoints, and at the fourth also cross-fading the texture of every CrossFade under the
 * object named butterfly_s2. Arrival is tested against sameAsLastiTweenNodeInPath, with each
 * branch guarded by its own doOnce flag and starting the next path with the matching flytime
 * entry. At the last array entry the butterfly turns to rest and starts its repeating wing
 * animation, after which a click begins the fold.
 */
using UnityEngine;

public class ButterflyScene14 : MonoBehaviour {

	private Animation anim;
	public Texture myTexture;
	public Vector2 myUVOffset;
	public Vector2 myScale;
	/// <summary>
	/// Indices 0 to 3 are read directly, so at least four entries are needed; the last entry is the
	/// rest position.
	/// </summary>
	public Vector3[] sameAsLastiTweenNodeInPath;
	/// <summary>
	/// Five float durations, one per path: flytime[0] is used by StartFlying, the rest by the
	/// waypoint branches, and GetVoiceLength subtracts all five.
	/// </summary>
	public float[] flytime = new float[5];
	public float characterScale =0;
	bool allowFold = false;
	bool[] doOnce = new bool[4];
	bool doOnce2 = true;
	
	private float scale=1;
	
	void Start () {
		anim = GetComponent<Animation> ();
		anim["liftoff"].speed = 0.1f;
		for (int i = 0; i < doOnce.Length; i++) {
			doOnce[i] = true;
		}
		Invoke("StartFlying", 0f);
	}
	
	void Update () {		
	
		scale = Mathf.Abs(transform.position.z)*characterScale;
    	transform.localScale = new Vector3(scale, scale, scale);


		if (DestinationReached(sameAsLastiTweenNodeInPath[0], transform.position) && doOnce[0]) {
			GameObject.Find("rainbow-purple").GetComponent<FillColor>().FillTest();
			iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("secondPath"), "time", flytime[1], "easetype", iTween.EaseType.linear, "orienttopath", true)); 
			doOnce[0] = false;				
		}  else if (DestinationReached(sameAsLastiTweenNodeInPath[1], transform.position) && doOnce[1]) {
			GameObject.Find("rainbow-green").GetComponent<FillColor>().FillTest();
			iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("thirdPath"), "time", flytime[2], "easetype", iTween.EaseType.linear, "orienttopath", true)); 	
			doOnce[1] = false;			
		}  else if (DestinationReached(sameAsLastiTweenNodeInPath[2], transform.position) && doOnce[2]) {
			GameObject.Find("rainbow-yellow").GetComponent<FillColor>().FillTest();
			iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("fourthPath"), "time", flytime[3], "easetype", iTween.EaseType.linear, "orienttopath", true));
			doOnce[2] = false;			
		}  else if (DestinationReached(sameAsLastiTweenNodeInPath[3], transform.position) && doOnce[3]) {
			GameObject.Find("rainbow-red").GetComponent<FillColor>().FillTest();
			// Recolours the children of the object named butterfly_s2 rather than this butterfly;
			// that object must be active in the scene for Find to return it.
			CrossFade[] crossFadeScript = GameObject.Find("butterfly_s2").gameObject.GetComponentsInChildren<CrossFade>();
				foreach (CrossFade script in crossFadeScript) {
			    	script.CrossFadeTo(myTexture, myUVOffset, myScale);
			 	}
			iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("fifthPath"), "time", flytime[4], "easetype", iTween.EaseType.linear, "orienttopath", true));
			doOnce[3] = false;
		} 

		// Entered on every frame at the final node; only the first such frame starts the animation
		// schedule, while the rotation keeps easing toward (-90, 0, 0).
		if (DestinationReached(sameAsLastiTweenNodeInPath[sameAsLastiTweenNodeInPath.Length-1], transform.position)) {
			
			Vector3 targetDir = new Vector3(-90f,0f,0f);
			float step = 1f * Time.deltaTime;
			transform.rotation = Quaternion.Slerp( transform.rotation, Quaternion.Euler(targetDir), step );
			if (doOnce2) {
				anim.CrossFade ("blafre");
				InvokeRepeating("Blafre", GetVoiceLength() + 0.5f, 2);
				Invoke("AllowFold", 1f);
				doOnce2 = false;
			}
		}
		
    }
	
	bool DestinationReached(Vector3 v, Vector3 u) {
		float distance = 1f;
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
		// Folding starts only at the rest node and only after AllowFold has run, one second after
		// arrival.
		if (DestinationReached(sameAsLastiTweenNodeInPath[sameAsLastiTweenNodeInPath.Length-1], transform.position) && allowFold) {
			Camera.main.GetComponent<VoiceController>().fadeOut = true;
			Camera.main.GetComponent<FoldController>().StartFolding();
			GetComponentInChildren<MeshRenderer>().enabled = false;
			GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
		}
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
		// e.g. three clips totalling 30 s with flytimes 2, 3, 3, 3 and 4 give 30 - 15 + 2 = 17.
		foreach (float time in flytime) {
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
