/*
 * Flies a butterfly along firstPath and, unless onlyOnePath is set, on along secondPath, both
 * taking flytime seconds, with inspector flags choosing what happens on the way. The end of the
 * first path may call FillColor.Fill and cross-fade the butterfly's texture. The second node
 * starts the resting pose and the wing animation. A click at rest starts the fold, or in the last
 * scene sends the butterfly along lastPath, at whose end the screen fades and the Outro level
 * loads.
 */
using UnityEngine;

public class ButterflyFollowPath : MonoBehaviour {

	private Animation anim;
	public GameObject background1;
	
	public Texture myTexture;
	public Vector2 myUVOffset;
	public Vector2 myScale;
	public bool onlyOnePath;
	public bool hasFill;
	public bool endUpSitting;
	public bool colorButterfly;
	public bool lastScene;
	public Vector3 sameAsLastiTweenNodeFirstPath;
	public Vector3 sameAsLastiTweenNodeSecondPath;
	public Vector3 sameAsLastiTweenNodeLastPath;
	bool doOnce;
	bool doOnce2;
	bool doOnce3;
	public int flytime;
	bool startedFolding;
	public float characterScale = 1;
	private float scale=1;
	bool allowFold = false;
	Vector3 targetDir = new Vector3(-90f,0f,0f);
	
	void Start () {
		anim = GetComponent<Animation> ();
		anim["liftoff"].speed = 0.1f;
		doOnce = true;
		doOnce2 = true;
		doOnce3 = true;
		if (onlyOnePath) {
			// With a single path the rest node becomes the first path's end, so the resting logic
			// in Update fires there.
			sameAsLastiTweenNodeSecondPath = sameAsLastiTweenNodeFirstPath;
		}
		Invoke("StartFlying", 0f);
	}
	
	void Update () {		
	
		scale = Mathf.Abs(transform.position.z)*characterScale;
    	transform.localScale = new Vector3(scale, scale, scale);


		if (DestinationReached(sameAsLastiTweenNodeFirstPath, transform.position) && doOnce) {
			if (hasFill) {
				FillColor.Fill();
			}
			if (colorButterfly && !lastScene) {
				CrossFade[] crossFadeScript = GetComponentsInChildren<CrossFade>();
				foreach (CrossFade script in crossFadeScript) {
			    	script.CrossFadeTo(myTexture, myUVOffset, myScale);
			 	}
			} else if (colorButterfly && lastScene) {
				// The delay is 14 - flytime seconds, e.g. flytime 4 gives 10 s; a last-scene click
				// before then runs CancelInvoke and so drops this recolouring.
				Invoke("LastSceneColorButterfly", 14-flytime);
			}
			if (!onlyOnePath) {
				iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("secondPath"), "time", flytime, "easetype", iTween.EaseType.linear, "orienttopath", true)); 
			}
			doOnce = false;			
		} 
		
		// There is no flag here, so the rotation runs every frame at the rest node and stops once
		// a last-scene click moves the butterfly away.
		if (DestinationReached(sameAsLastiTweenNodeSecondPath, transform.position)) {
			float step = 1f * Time.deltaTime;
			transform.rotation = Quaternion.Slerp( transform.rotation, Quaternion.Euler(targetDir), step );
			
			if (doOnce2) {
				anim.CrossFade ("blafre");
				InvokeRepeating("Blafre", GetVoiceLength() + 0.5f, 2);
				Invoke("AllowFold", 1f);
				doOnce2 = false;
			}
		}
		
		// doOnce3 keeps the fade and the level load from being queued again on later frames at the
		// end node.
		if (DestinationReached(sameAsLastiTweenNodeLastPath, transform.position) && lastScene && doOnce3) {
			Camera.main.GetComponent<Fading>().BeginFade(1);
			Invoke("GoToOutro", 0.8f);
			doOnce3 = false;			
		} 
		
    }
	
	void OnMouseDown() {
		// startedFolding makes a click act once; both branches need allowFold, which turns true
		// one second after reaching the rest node.
		if (DestinationReached(sameAsLastiTweenNodeSecondPath, transform.position) && !lastScene && allowFold && !startedFolding) {		
			startedFolding = true;
			Camera.main.GetComponent<VoiceController>().fadeOut = true;
			Camera.main.GetComponent<FoldController>().StartFolding();
			GetComponentInChildren<MeshRenderer>().enabled = false;
			GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
		} else if (DestinationReached(sameAsLastiTweenNodeSecondPath, transform.position) && lastScene && allowFold && !startedFolding) {
			Camera.main.GetComponent<VoiceController>().fadeOut = true;
			startedFolding = true;
			anim.CrossFade("fly_cycle");
			// CancelInvoke with no arguments stops every pending and repeating invoke on this
			// script, including the Blafre loop.
			CancelInvoke();
			iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("lastPath"), "time", flytime, "easetype", iTween.EaseType.linear, "orienttopath", true)); 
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
	
	void StartFlying() {
		anim.CrossFade("fly_cycle");
		iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("firstPath"), "time", flytime, "easetype", iTween.EaseType.linear, "orienttopath", true, "looktime", 2)); 
	}
	
	void Blafre() {
		anim.CrossFade("blafre");
	}
	
	void GoToOutro() {
		Application.LoadLevel("Outro");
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
		// e.g. clips of 12 s and 8 s with flytime 5 give 20 - 5 + 1 = 16, so Blafre first repeats
		// 16.5 s after arrival.
		voiceLength -= flytime;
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
	
	void LastSceneColorButterfly() {
		CrossFade[] crossFadeScript = GetComponentsInChildren<CrossFade>();
		foreach (CrossFade script in crossFadeScript) {
	    	script.CrossFadeTo(myTexture, myUVOffset, myScale);
	 	}
	}
}
