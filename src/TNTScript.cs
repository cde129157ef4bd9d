using UnityEngine;

/// <summary>
/// On spawn, pushes each box in radius away from this point once.
/// </summary>
public class TNTScript : MonoBehaviour {

	public float radius = 1000;
	public float power = 100000;
	// Use this for initialization
	void Start () {
		Vector2 tnt = transform.position;
		Debug.Log (tnt);

		//get list of colliders within radius
		Collider2D[] cols = Physics2D.OverlapCircleAll (tnt, radius);
		foreach (Collider2D col in cols) {
			if (col.tag == "box") {
				Debug.Log ("boom");
				Vector2 d = col.transform.position;
				Vector2 dirToExplosion = d - tnt;
				// Linear falloff: a box 250 units off with radius 1000 gets 0.75 of power; beyond
				// radius it would turn negative but OverlapCircleAll excludes those.
				float forceMagnitude = 1 - dirToExplosion.magnitude / radius;
				col.GetComponent<Rigidbody2D> ().AddForce (dirToExplosion.normalized * power * forceMagnitude);
			}

		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
