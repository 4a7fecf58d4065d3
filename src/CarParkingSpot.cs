/*
 * Each frame, reports to the shared GameScript's carParked flag whether the car tagged "Car" sits
 * parked inside this spot.
 */
using UnityEngine;

public class CarParkingSpot : MonoBehaviour {

	public bool parked;

	GameScript gameScript;

	public float carSpeed;

	public GameObject car;
	
	public int inBound = 0;
	// Use this for initialization
	void Start () {
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<GameScript>();
	}
	
	// Update is called once per frame
	void Update () {
		inBound = 0;
		car = GameObject.FindGameObjectWithTag("Car");
		if (car) {
			Bounds gameSpotBounds = gameObject.collider.bounds;
			
			GameObject[] carsensors = GameObject.FindGameObjectsWithTag ("carSensor");
			
			foreach (var sensor in carsensors) {
				if (gameSpotBounds.Contains (sensor.transform.position)) {
					inBound++;
				}
			}
			
			// Four or more car sensors must lie inside this collider's bounds; speed in m/s times
			// 3.6 gives km/h, so 0.5 m/s becomes 1.8, under 2, and counts as parked.
			if (inBound >= 4) {
				Debug.LogError ("<" + inBound);
				carSpeed = car.rigidbody.velocity.magnitude * 3.6f;
				if (carSpeed < 2)
					gameScript.carParked = true;
				else
					gameScript.carParked = false;
			} else
				gameScript.carParked = false;
		}
	}
}
