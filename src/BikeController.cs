using UnityEngine;

/// <summary>
/// Drives the bike from the control buttons: a press holds its action until the release, and every
/// physics step pushes the body while it is held. The first press starts the level clock; a fall or
/// the finish ends the level.
/// </summary>
public class BikeController : MonoBehaviour {

	public SceneConrtoller sceneController;
	public float power = 10f;
	public float brakePower = 2f;
	public float torque = 100f;

	private bool accelerate = false;
	private bool moveBack = false;
	private bool brake = false;
	private bool leanBack = false;
	private bool leanForward = false;
	//true after the fall or the finish, so only the first of them counts
	private bool levelEnded = false;
	private Rigidbody2D body;

	// Use this for initialization
	void Start () {
		body = GetComponent<Rigidbody2D> ();
	}

	void FixedUpdate () {
		if (accelerate) {
			body.AddForce (new Vector2 (power, 0));
		}
		if (moveBack) {
			body.AddForce (new Vector2 (-power, 0));
		}
		if (brake) {
			body.AddForce (-body.velocity * brakePower);
		}
		//anticlockwise is positive
		if (leanBack) {
			body.AddTorque (torque);
		}
		if (leanForward) {
			body.AddTorque (-torque);
		}
	}

	void OnCollisionEnter2D (Collision2D other) {
		if (other.gameObject.tag == "ground") {
			endLevel (true);
		}
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag == "finish") {
			endLevel (false);
		}
	}

	void endLevel (bool fallen) {
		if (levelEnded) {
			return;
		}
		levelEnded = true;
		sceneController.stopTimer ();
		sceneController.showGameOver (fallen);
	}

	//the clock starts on the player's first press; startTimer ignores the later ones
	void pressed () {
		if (!levelEnded) {
			sceneController.startTimer ();
		}
	}

	public void doAccelerate () {
		accelerate = true;
		pressed ();
	}

	public void stopAccelerate () {
		accelerate = false;
	}

	public void doMoveBack () {
		moveBack = true;
		pressed ();
	}

	public void stopMoveBack () {
		moveBack = false;
	}

	public void doBrake () {
		brake = true;
		pressed ();
	}

	public void stopBrake () {
		brake = false;
	}

	public void doLeanBack () {
		leanBack = true;
		pressed ();
	}

	public void stopLeanBack () {
		leanBack = false;
	}

	public void doLeanForward () {
		leanForward = true;
		pressed ();
	}

	public void stopLeanForward () {
		leanForward = false;
	}
}
