using UnityEngine;

public class piderrotatetest : MonoBehaviour {
	private float speed = -600f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate(){
		// Rotates by -600 degrees per second, clockwise, scaled by the physics step.
		GetComponent<Rigidbody2D> ().MoveRotation (GetComponent<Rigidbody2D> ().rotation + speed * Time.deltaTime);
	}
}
