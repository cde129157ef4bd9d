using UnityEngine;

/// <summary>
/// Survives scene loads so music continues; a missing key means sound on, as in the main menu.
/// </summary>
public class backgroundMusic : MonoBehaviour {

	// Use this for initialization
	void Start () {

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
