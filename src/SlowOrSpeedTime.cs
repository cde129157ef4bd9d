using UnityEngine;

/// <summary>
/// Sets the global timescale when the object tagged player touches this, by trigger or collision.
/// </summary>
public class SlowOrSpeedTime : MonoBehaviour {

	public bool slowTime = false;//<--- if false then speed...time
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "player") {
			slowOrSpeedTime ();
		}

	}

	void OnCollisionEnter2D(Collision2D other){
		if (other.gameObject.tag == "player") {
			slowOrSpeedTime ();
		}
	}
	//collider...to slow or speed the time...
	void slowOrSpeedTime()
	{
		if (slowTime) {
			// Stays at 0.3 until another trigger or a reload resets it.
			Time.timeScale = 0.3f;
		} else {
			Time.timeScale = 1f;
		}
	}
}
