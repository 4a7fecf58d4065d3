/*
 * When any collider enters the trigger, moves this object to the position of the object named
 * "NextTarget".
 */
using UnityEngine;

public class GoalTarget : MonoBehaviour {


	void OnTriggerEnter() {
		Debug.Log("Girdi");
		transform.position = GameObject.Find ("NextTarget").transform.position;
	}

	void OnTriggerStay() {
		Debug.Log("İçinde");
	}

	void OnTriggerExit() {
		Debug.Log("Çıktı");
	}
}
