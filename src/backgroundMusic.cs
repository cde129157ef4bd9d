using UnityEngine;

/// <summary>
/// Survives scene loads so music continues; a missing key means sound on, as in the main menu.
/// </summary>
public class backgroundMusic : MonoBehaviour {

	private static backgroundMusic instance;

	// Use this for initialization
	void Start () {

		// The scene holding it is loaded again on each return; the kept copy goes on playing alone.
		if (instance != null) {
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {

		if (PlayerPrefs.GetInt ("soundOnOff", 1) == 0) {
			gameObject.GetComponent<AudioSource> ().enabled = false;
		} else {
			gameObject.GetComponent<AudioSource> ().enabled = true;
		}
	}
}
