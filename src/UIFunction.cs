/*
 * Every frame, reads the state flags of the GameScript on this object and replaces the in-game GUI
 * with the clear, out-of-time or crashed overlay. While an overlay is up, timeScale is set near
 * zero. Buttons then close an overlay (timeScale back to 1), reload the level, go to scene 0,
 * pause, or open the next-level panel. Awake restores timeScale to 1 because timeScale persists
 * across scene loads.
 */
using UnityEngine;

public class UIFunction : MonoBehaviour {

	public GameObject gui;
	public GameObject pauseCanvasObject;
	public GameObject clearCanvasObject;
	public GameObject crashedCanvasObject;
	public GameObject timeCanvasObject;
	public GameObject[] NextLevelObject;
	/// <summary>
	/// clearGame sets this flag, so the clear overlay opens only once; the out-of-time and crashed
	/// branches run again on every frame their flag holds.
	/// </summary>
	private bool isnextGame;

	private GameScript gameScript;
	
	// Use this for initialization
	void Awake () {
		gameScript=this.gameObject.GetComponent<GameScript>();
		Time.timeScale=1;
		if(!gui)	gui=GameObject.Find("GUI");
	}
	void Start () {
		if(!gameScript)	gameScript=this.gameObject.GetComponent<GameScript>();
		
	}
	
	// Update is called once per frame
	void Update () {
		if(gameScript.carParked && gameScript.isClear && !gameScript.isCrashed && !gameScript.isOutOfTime && !isnextGame)
		{
			clearGame();
		}
		if(gameScript.isOutOfTime)
		{
			outOfTime();
			
		}
		if(gameScript.isCrashed)
		{
			crashedGame();
		}
	}
	/// <summary>
	/// Both the GUI and the overlay must exist, or nothing changes, including timeScale.
	/// </summary>
	public void closeMenu (GameObject obj){
		if(gui && obj)
		{
			Time.timeScale=1;
			obj.active=false;
			gui.active=true;
		}
	}
	public void restartLevel()	{
		Application.LoadLevel(Application.loadedLevel);
	}
	public void setMenuLevel()	{
		Application.LoadLevel(0);
	}
	public void pauseButton()	{
		if(gui)
		{
			gui.active=false;
			pauseCanvasObject.active=true;
			Time.timeScale=0.000001f;
		}
		
	}
	public void outOfTime()	{
		if(gui)
		{
			gui.active=false;
			timeCanvasObject.active=true;
			Time.timeScale=0.000001f;
		}
	}
	public void clearGame ()	{
		if(gui)
		{
			isnextGame=true;
			gui.active=false;
			clearCanvasObject.active=true;
			Time.timeScale=0.000001f;
		}
	}
	public void crashedGame ()	{
		if(gui)
		{
			gui.active=false;
			// The clear overlay is hidden here in case both states are reached.
			clearCanvasObject.active=false;
			crashedCanvasObject.active=true;
			Time.timeScale=0.000001f;
		}
	}
	public void nextGame ()
	{
		gui.active=false;
		// Integer division groups levels by tens: 0–9 gives 0, 10–19 gives 1, 23 gives 2 (child 3
		// shown). Values above 3 leave children 1–4 as they were.
		int bolenenSayi  =this.gameObject.GetComponent<GameScript>()._levelCount/10	;
		Debug.LogError(""+bolenenSayi);
		clearCanvasObject.active=false;
		if(bolenenSayi == 0)
		{	
			NextLevelObject[0].transform.GetChild(1).gameObject.SetActive(true);
			NextLevelObject[0].transform.GetChild(2).gameObject.SetActive(false);
			NextLevelObject[0].transform.GetChild(3).gameObject.SetActive(false);
			NextLevelObject[0].transform.GetChild(4).gameObject.SetActive(false);
		}else if(bolenenSayi == 1) 
		{
			NextLevelObject[0].transform.GetChild(1).gameObject.SetActive(false);
			NextLevelObject[0].transform.GetChild(2).gameObject.SetActive(true);
			NextLevelObject[0].transform.GetChild(3).gameObject.SetActive(false);
			NextLevelObject[0].transform.GetChild(4).gameObject.SetActive(false);
		}else if(bolenenSayi == 2) 
		{
			NextLevelObject[0].transform.GetChild(1).gameObject.SetActive(false);
			NextLevelObject[0].transform.GetChild(2).gameObject.SetActive(false);
			NextLevelObject[0].transform.GetChild(3).gameObject.SetActive(true);
			NextLevelObject[0].transform.GetChild(4).gameObject.SetActive(false);
		}else if(bolenenSayi == 3) 
		{
			NextLevelObject[0].transform.GetChild(1).gameObject.SetActive(false);
			NextLevelObject[0].transform.GetChild(2).gameObject.SetActive(false);
			NextLevelObject[0].transform.GetChild(3).gameObject.SetActive(false);
			NextLevelObject[0].transform.GetChild(4).gameObject.SetActive(true);
		}
		
		
		
		NextLevelObject[0].active=true;
		Time.timeScale=0.000001f;
	}	
}
