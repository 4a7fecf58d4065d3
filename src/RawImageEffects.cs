/*
 * Wobbles the Text on this object sideways by one unit every frame, and reverses direction each
 * time a countdown of timeDelay seconds runs out.
 */
using UnityEngine;

public class RawImageEffects : MonoBehaviour {

	bool movingRight;
	public float timeDelay=0.01f;
	float timeLeft=0.01f;
	// Use this for initialization
	void Start () {
		timeLeft=timeDelay;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(timeLeft> 0)	{	timeLeft-=Time.deltaTime;	}
		else
		{
			timeLeft=timeDelay;
			movingRight=!movingRight;
		}
		
		
		
		Vector2 position = GetComponent<UnityEngine.UI.Text>().transform.position;
		
		if(movingRight)	{	position.x+=1;	}else{	position.x-=1;	}
		GetComponent<UnityEngine.UI.Text>().transform.position=position;

	}
}
