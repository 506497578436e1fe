/*
 * Moves a character with an Animator in a straight line from startPos to endPos at a fixed speed,
 * using a movement routine picked each frame from the scene number read once in Start. Every frame
 * it first resizes the object in proportion to its distance from z = 0, then runs that scene's
 * step. Scene 2 stops at tempDest on the way and calls FillColor.Fill there before going on. On
 * arrival the "move" animator flag is cleared, and a mouse click pushes the object far back and
 * calls SceneTransition.SetGoToNextScene.
 */
using UnityEngine;

public class ButterflyController : MonoBehaviour {
	private Animator animator;
	public float characterScale = 0.2f;
	private bool fly = false;
	/// <summary>
	/// Starts true and is cleared only when scene 2 reaches tempDest, so that leg's fill call
	/// happens once.
	/// </summary>
	private bool onTheWay = true;
	public bool stop = false;
	public float speed = 0.1f;
	public Vector3 startPos;
	public Vector3 endPos;
	public Vector3 tempDest;
	/// <summary>
	/// Set once in Start from SharedConstants; a value outside 1–19 matches no case in Update, so
	/// the object never moves.
	/// </summary>
	private int scene;
	private Vector3 origo = new Vector3(4f,3.75f, -1f);
	private Vector3 rightOfScreen = new Vector3(5f,4.5f, -8f);
	private Vector3 goal = Vector3.zero;
	private float scale = 1f;

    void Start () {
		// The Animator is expected on this same object, since every movement routine writes its
		// "move" flag.
		animator = GetComponent<Animator>();
		animator.SetBool("move", true);
		transform.position = startPos;
		scene = SharedConstants.GetCurrentScene();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Scale grows with distance from the z = 0 plane, e.g. z = -5 with characterScale 0.2
		// gives a uniform scale of 1; it uses the position from before this frame's move.
		scale = Mathf.Abs(transform.position.z) * characterScale;
		transform.localScale = new Vector3(scale,scale,scale);
		
		switch(scene)
		{
			case 1:
		 		Scene1Movement();
		 		break;
			case 2:
		 		Scene2Movement();
		 		break;
			case 3:
		 		Scene3Movement();
		 		break;
			case 4:
		 		Scene4Movement();
		 		break;
			case 5:
		 		Scene5Movement();
		 		break;
			case 6:
		 		Scene6Movement();
		 		break;
			case 7:
		 		Scene7Movement();
		 		break;
			case 8:
		 		Scene8Movement();
		 		break;
			case 9:
		 		Scene9Movement();
		 		break;
			case 10:
		 		Scene10Movement();
		 		break;
			case 11:
		 		Scene11Movement();
		 		break;
			case 12:
		 		Scene12Movement();
		 		break;
			case 13:
		 		Scene13Movement();
		 		break;
			case 14:
		 		Scene14Movement();
		 		break;
			case 15:
		 		Scene15Movement();
		 		break;
			case 16:
		 		Scene16Movement();
		 		break;
			case 17:
		 		Scene17Movement();
		 		break;
			case 18:
		 		Scene18Movement();
		 		break;
			case 19:
		 		Scene19Movement();
		 		break;
		}
	}
	
	void Scene1Movement(){
		// The exact comparison works because MoveTowards returns the target itself once the
		// remaining distance fits in one step; after that each frame only re-clears the flag.
		if (transform.position == endPos) {
			animator.SetBool("move", false);
			return;
		}
		// Frame-rate independent: with speed 0.1 at 50 fps each frame moves 0.002 units, which is
		// 0.1 units per second.
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, endPos, step);
	}
	
	void Scene2Movement(){
		
		// Checked before the tempDest leg, so if the object already sits on endPos the fill is
		// never triggered.
		if (transform.position == endPos) {
			animator.SetBool("move", false);
			return;
		}
		
		if (onTheWay) {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, tempDest, step);
			// MoveTowards lands exactly on tempDest, so this fires on the arrival frame; clearing
			// onTheWay sends later frames down the endPos branch.
			if (transform.position == tempDest) {
				FillColor.Fill();
				onTheWay = false;
			}
		} else {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, endPos, step);
		}
	}
	
	
	/// <summary>
	/// Scenes 1 and 3 through 19 all use this same straight move to endPos.
	/// </summary>
	void Scene3Movement(){

		if (transform.position == endPos) {
			animator.SetBool("move", false);
			return;
		}
		
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, endPos, step);
    }
	
	
	void Scene4Movement(){

		if (transform.position == endPos) {
			animator.SetBool("move", false);
			return;
		}
		
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, endPos, step);
    }
	
	
	void Scene5Movement(){

		if (transform.position == endPos) {
			animator.SetBool("move", false);
			return;
		}
		
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, endPos, step);
    }
	
	
	void Scene6Movement(){

		if (transform.position == endPos) {
			animator.SetBool("move", false);
			return;
		}
		
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, endPos, step);
    }
	
	
	void Scene7Movement(){

		if (transform.position == endPos) {
			animator.SetBool("move", false);
			return;
		}
		
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, endPos, step);
    }
	
	void Scene8Movement(){

		if (transform.position == endPos) {
			animator.SetBool("move", false);
			return;
		}
		
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, endPos, step);
    }
	

	void Scene9Movement(){

		if (transform.position == endPos) {
			animator.SetBool("move", false);
			return;
		}
		
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, endPos, step);
    }
	
	void Scene10Movement(){

		if (transform.position == endPos) {
			animator.SetBool("move", false);
			return;
		}
		
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, endPos, step);
    }
	
	void Scene11Movement(){

		if (transform.position == endPos) {
			animator.SetBool("move", false);
			return;
		}
		
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, endPos, step);
    }
	
	void Scene12Movement(){

		if (transform.position == endPos) {
			animator.SetBool("move", false);
			return;
		}
		
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, endPos, step);
    }
	
	void Scene13Movement(){

		if (transform.position == endPos) {
			animator.SetBool("move", false);
			return;
		}
		
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, endPos, step);
    }
	
	void Scene14Movement(){

		if (transform.position == endPos) {
			animator.SetBool("move", false);
			return;
		}
		
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, endPos, step);
    }
	
	void Scene15Movement(){

		if (transform.position == endPos) {
			animator.SetBool("move", false);
			return;
		}
		
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, endPos, step);
    }
	
	void Scene16Movement(){

		if (transform.position == endPos) {
			animator.SetBool("move", false);
			return;
		}
		
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, endPos, step);
    }
	
	void Scene17Movement(){

		if (transform.position == endPos) {
			animator.SetBool("move", false);
			return;
		}
		
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, endPos, step);
    }
	
	void Scene18Movement(){

		if (transform.position == endPos) {
			animator.SetBool("move", false);
			return;
		}
		
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, endPos, step);
    }
	
	void Scene19Movement(){

		if (transform.position == endPos) {
			animator.SetBool("move", false);
			return;
		}
		
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, endPos, step);
    }
	
	/// <summary>
	/// OnMouseDown needs a collider on the object, and the click is accepted at any point of the
	/// flight.
	/// </summary>
	void OnMouseDown() {
	  // At z = -100 the next Update scales the object by 100 × characterScale, e.g. 20 at the
	  // default 0.2; since the position no longer equals endPos, the scene's movement step runs
	  // again from there.
	  transform.position = new Vector3(0f, 0f, -100f);
	  SceneTransition.SetGoToNextScene(true);
	}
	
}
