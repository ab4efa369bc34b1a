/*
 * Each click toggles game sound: the first swaps the icon to ic[1], pauses the camera's audio and
 * disables the arm's audio source, and the next restores ic[0] and resumes both.
 */
using UnityEngine;

public class Audio : MonoBehaviour {

	public GameObject mainCamera;
	private int img;
	public Texture[] ic = new Texture[2];
	public GameObject bracoMovel;

	// Use this for initialization
	void Start () {
		// 1 means sound on and 2 means muted.
		img = 1;
	}
	
	void OnMouseDown(){
		if (img == 1) {
			GetComponent<GUITexture>().texture = ic [1];
			mainCamera.GetComponent<AudioSource>().Pause();
			bracoMovel.GetComponent<AudioSource>().clip=null;
			bracoMovel.GetComponent<AudioSource>().enabled=false;
			img = 2;
		} else {
			GetComponent<GUITexture>().texture = ic [0];
			mainCamera.GetComponent<AudioSource> ().Play ();
			bracoMovel.GetComponent<AudioSource>().enabled=true;
			img= 1;
		}
	}
}
