/*
 * A pickup that spins 50 degrees per second and, on trigger entry, plays its sound and destroys
 * itself after 0.3 seconds.
 */
using UnityEngine;

public class Sphere : MonoBehaviour
{
		
	void OnTriggerEnter() {
		audio.PlayOneShot(sound);
		Destroy(gameObject, 0.3f);
	}
	
	void OnTriggerStay() {

	}
	
	void OnTriggerExit() {

	}
	public AudioClip sound;



	// Use this for initialization
	void Start ()
	{
	
	}

	void Update()
	{
		transform.Rotate(Vector3.up * Time.deltaTime * 50 );
	}
}
