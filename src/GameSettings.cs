/*
 * Runs the coin-collection level: Awake reads the saved level, Start spawns level times
 * perLevelCoinCount coins on distinct random checkpoints and sets the time to coins times
 * perLevelTime, and Update counts the coins left and ends the round on timeout or when none
 * remain. Either ending shows endMessage, pauses audio and reloads the "NewWorld" scene after
 * three seconds. OnGUI draws the time and the coin count.
 */
using UnityEngine;
using System.Collections;
using StartApp;
using System.Collections.Generic;
using UnityEngine.UI;


public class GameSettings : MonoBehaviour {
	
	public GameObject coin;


	public int perLevelCoinCount;
	public int perLevelTime;

	private int _gameLevel=1;

	int _gameCoinCount;
	
	
	private float _gameTimeLeft;


	GameObject[] _checkPoints;


	// Use this for initialization
	void Awake () {
		if(PlayerPrefs.HasKey("Level"))
		{
			_gameLevel=PlayerPrefs.GetInt("Level");
		}
		else
		{
			_gameLevel=1;
		}
	
	}
	
	void Start () {
		// Example: level 2 with 3 coins per level and 10 seconds per coin gives 6 coins and 60
		// seconds.
		_gameCoinCount = _gameLevel*perLevelCoinCount;
		_gameTimeLeft = _gameCoinCount*perLevelTime;
		_checkPoints = GameObject.FindGameObjectsWithTag ("CheckPoint");
		List<int> spawnIndices = new List<int>();
		// Repeated random picks are dropped rather than retried, so fewer coins than
		// _gameCoinCount can spawn, and never more than there are checkpoints.
		for (int i = 0; i <= _gameCoinCount-1; ++i)
		{
			var t = Random.Range(0,_checkPoints.Length);
			if (!spawnIndices.Contains(t))
				spawnIndices.Add(t);
		}
		
		for (int i = 0; i <= spawnIndices.Count-1; i++)
		{

			var t = spawnIndices[i];
			Instantiate(coin, _checkPoints[t].transform.position,_checkPoints[t].transform.rotation);

		}


	}

	GameObject[] _coins;

	int _leftCoinCount;

	bool _gameOver;
	
	void Update () {
		_coins = GameObject.FindGameObjectsWithTag ("Coin");
		_leftCoinCount = _coins.Length;
	
		if (_leftCoinCount < 3 && _gameLevel != 1){
			StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC, StartAppWrapper.BannerPosition.TOP);
		}
		else{
			StartAppWrapper.removeBanner(StartAppWrapper.BannerPosition.BOTTOM);
		}
		// Once won or lost, the end message and its one reload stand.
		if(_gameOver)
			return;
		if(_gameTimeLeft <= 0){
			_gameOver=true;
			endGui.active = false;
			endMessage.active = true;
			endMessage.GetComponentInChildren<Text> ().text = "You Lose!";
			_gameTimeLeft=0;
			AudioListener.pause = true;  
			StartCoroutine(WaitAndPrint(3.0f));
			
		}
		else if(_gameTimeLeft != 0 && _coins.Length == 0){
			_gameOver=true;
			endGui.active = false;
			endMessage.active = true;
			endMessage.GetComponentInChildren<Text> ().text = "Excellent!";
			// Saving the next level here means the reloaded scene's Awake starts with more coins
			// and more time.
			PlayerPrefs.SetInt("Level",_gameLevel+1);
			AudioListener.pause = true;  
			StartCoroutine(WaitAndPrint(3.0f));
		}
		
		_gameTimeLeft -= Time.deltaTime;
	}
	
	public GameObject endMessage;
	public GameObject endGui;
	
	void OnGUI(){
		GUI.color = new Color32(255, 255, 255, 200);
		GUI.contentColor = Color.white;
		
		var timeLeft = "Time: "+_gameTimeLeft.ToString("0");
		
		var labelStyle=GUI.skin.label;
		var fontSize = 16;
		GUI.skin.box.fontSize = fontSize;
		labelStyle.fontSize = fontSize;
		GUI.Box(new Rect((( Screen.width*9)/26),(Screen.height*12/14), (Screen.width/6), (Screen.height/12)), timeLeft);
		
		var labelStyle2=GUI.skin.label;
		fontSize = 16;
		GUI.skin.box.fontSize = fontSize;
		labelStyle2.fontSize = fontSize;
		GUI.Box(new Rect((( Screen.width*14)/26),(Screen.height*12/14), (Screen.width/9), (Screen.height/12)), "Coin:"+_leftCoinCount);
	}
	
	/// <summary>
	/// Unpauses audio after the wait, since both endings pause it, then reloads the scene.
	/// </summary>
	IEnumerator WaitAndPrint(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		print ("WaitAndPrint " + Time.time);
		AudioListener.pause = false;

		Application.LoadLevel("NewWorld");
	}
}
