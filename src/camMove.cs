using UnityEngine;

public class camMove : MonoBehaviour
{
		/// <summary>
		/// Only these exact widths move the camera; any other width keeps the scene position.
		/// </summary>
		void Awake ()
		{
				print (Screen.width);
				if (Screen.width == 480) {
						this.gameObject.transform.localPosition = new Vector3 (4.5f, 2f, this.transform.localPosition.z);
				} else if (Screen.width == 1024) {
						this.gameObject.transform.localPosition = new Vector3 (7f, 6f, this.transform.localPosition.z);
				} else if (Screen.width == 1280) {
						this.gameObject.transform.localPosition = new Vector3 (9.8f, 10f, this.transform.localPosition.z);
						print (this.gameObject.transform.position);
				} else if (Screen.width == 854) {
						this.gameObject.transform.localPosition = new Vector3 (5f, 6f, this.transform.localPosition.z);
				} else if (Screen.width == 800) {
						this.gameObject.transform.localPosition = new Vector3 (6.5f, 4f, this.transform.localPosition.z);
				}
		}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
