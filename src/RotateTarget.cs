/*
 * Turns this object toward the nearest "Coin" each frame, by at most speed radians per second, and
 * moves it far below the scene once no coins remain.
 */
using UnityEngine;

public class RotateTarget : MonoBehaviour {
	
	public Transform target;
	public float speed;

	GameObject nearestCoin;
	
	void Start () {
		
	}
	
	void Update () {

		GameObject[] coins = GameObject.FindGameObjectsWithTag("Coin");
		if (coins.Length > 0){

			float dist = 999999;
			
			foreach (GameObject obj in coins)
			{
				float curDistance = Vector3.Distance(gameObject.transform.position, obj.transform.position);
				if(dist > curDistance){
					dist = curDistance;
					nearestCoin = obj;
				}
			}
			Vector3 targetDir = nearestCoin.transform.position - transform.position;
			float step = speed * Time.deltaTime;
			Vector3 newDir = Vector3.RotateTowards(transform.forward, targetDir, step,0f);
			Debug.DrawRay(transform.position,newDir, Color.red);
			
			// Zeroing y keeps the pointer level, so it only turns about the vertical axis.
			newDir.y=0;
			transform.rotation = Quaternion.LookRotation(newDir);
		}
		else{
			transform.position = new Vector3(0,-3000,0);
		}
	}
}
