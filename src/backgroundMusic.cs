using UnityEngine;

/// <summary>
/// Survives scene loads so music continues; a missing key defaults to 0, which mutes it.
/// </summary>
public class backgroundMusic : MonoBehaviour {

	// Use this for initialization
	void Start () {

		DontDestroyOnLoad (this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {

		if (PlayerPrefs.GetInt ("soundOnOff", 0) == 0) {
			gameObject.GetComponent<AudioSource> ().enabled = false;
		} else {
			gameObject.GetComponent<AudioSource> ().enabled = true;
		}
	}
}
