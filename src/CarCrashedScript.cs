using UnityEngine;

public class CarCrashedScript : MonoBehaviour {

	GameScript gameScript;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision col)
	{
			Debug.LogError (col.gameObject.tag);
			if(col.gameObject.tag == "crashedItem")
			{
				// Looks up the controller only on a crashedItem hit; requires an object tagged
				// game.
				gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<GameScript>();
				if (gameScript) 
				{
					gameScript.GameCrashed();
				}
			}
	}

}
