using UnityEngine;

public class banner : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Adds one standard banner at the bottom when the object starts.
		StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.STANDARD,StartApp.StartAppWrapper.BannerPosition.BOTTOM);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
