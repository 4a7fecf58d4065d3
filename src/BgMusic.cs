using UnityEngine;

public class BgMusic : MonoBehaviour {


	public AudioClip levelBackgroundMusic;
	// Use this for initialization
	void Start () {
		// Plays the clip once without looping; needs an AudioSource here.
		audio.PlayOneShot (levelBackgroundMusic);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
