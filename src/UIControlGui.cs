using UnityEngine;

public class UIControlGui : MonoBehaviour {

	public bool isActive;
	public GameObject gui;

	// Use this for initialization
	void Start () {
		 // Finds the object named "GUI" by name and hides it at start.
		 gui=GameObject.Find("GUI");
		if(gui)	gui.active=false;
	}
	
	// Update is called once per frame
	void Update () {
		// Throws every frame if no "GUI" object was found, since gui is then null.
		Debug.LogError("gameObject - "+gui.name+"--> active :"+gui.active);
	}
}
