using UnityEngine;

/// <summary>
/// Puts the particle renderer on the snow sorting layer, which must exist in the project.
/// </summary>
public class SnowFallScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<ParticleSystem> ().GetComponent<Renderer>().sortingLayerName = "snow";
	}
	
	// Update is called once per frame
	void Update () {
	}
}
