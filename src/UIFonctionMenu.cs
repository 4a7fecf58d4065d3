/*
 * Main menu buttons: swap between the main and level panels, open the store page, and show an ad
 * before quitting.
 */
using UnityEngine;

public class UIFonctionMenu : MonoBehaviour {

	public GameObject AnaMenu,LevelMenu;
	// Use this for initialization
	void Start () {
		StartApp.StartAppWrapper.loadAd ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void PlayButton (){
		AnaMenu.active=false;
		LevelMenu.active=true;
	}
	public void MenuButton (){
		AnaMenu.active=true;
		LevelMenu.active=false;
	}
	public void VoteButton (){
		Application.OpenURL ("market://details?id=com.example.parkinggame");
	}
	public void QuitButton (){
		// The already loaded ad is shown, then another is requested before the app quits.
		StartApp.StartAppWrapper.showAd ();
		StartApp.StartAppWrapper.loadAd ();
		Application.Quit ();
	}
}
