using UnityEngine;

public class RawImageEffects : MonoBehaviour {

	bool isEnd;
	public float timeDelay=0.01f;
	float timeLeft=0.01f;
	// Use this for initialization
	void Start () {
		timeLeft=timeDelay;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// Counts down timeDelay, then flips direction, so the text shakes one unit left or right
		// per frame.
		if(timeLeft> 0)	{	timeLeft-=1*Time.deltaTime;	}
		else
		{
			timeLeft=timeDelay;
			isEnd=!isEnd;
		}
		
		
		
		Vector2 temp = (Vector2)GetComponent<UnityEngine.UI.Text>().transform.position;
		
		if(isEnd)	{	temp.x+=1;	}else{	temp.x-=1;	}
		GetComponent<UnityEngine.UI.Text>().transform.position=temp;

	}
}
