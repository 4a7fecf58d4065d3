/*
 * Runs one level's countdown and outcome flags: Update drains the time, shows it as mm:ss text and
 * on the slider, and calls GameClear once the parking spot has set carParked with no crash or
 * timeout. GameClear unlocks the next entry in the saved "levelHold" flag array.
 */
using UnityEngine;
using StartApp;
using UnityEngine.UI;

public class GameScript : MonoBehaviour {
	
	public bool isCrashed = false;
	public bool isClear = false;
	public bool isOutOfTime = false;
	
	
	public bool carParked;
	
	public int _levelCount = 1;
	
	public float _levelTimeLeft = 120;

	public Text timeText;
	public Text txtTimeText;

	public Slider slider;

	// Use this for initialization
	void Start () {
		string LevelName = Application.loadedLevelName;
		string[] words = LevelName.Split('_');
		
		// Scene names carry the level number after an underscore, so "Level_3" gives words[1] "3"
		// and _levelCount becomes 2, a zero-based index.
		_levelCount = int.Parse (words [1]) - 1;
		slider.maxValue = _levelTimeLeft;
		StartAppWrapper.loadAd ();
		StartAppWrapper.showAd ();
		StartAppWrapper.loadAd ();
	}
	

	int min;
	int sec;
	
	// Update is called once per frame
	void Update () {

		txtTimeText.fontSize = Screen.height / 18;
		timeText.fontSize = Screen.height / 18;
				min = (int)_levelTimeLeft / 60;
				sec = (int)_levelTimeLeft % 60;
				if (_levelTimeLeft > 0) {
						_levelTimeLeft -= Time.deltaTime;
				} else {
						_levelTimeLeft = 0;
						GameOutOfTime ();
				}
				timeText.text = FormatTime ();
				slider.value = _levelTimeLeft;
				if (carParked && !isOutOfTime && !isCrashed) {
						GameClear ();
				}
		}
	
	public void UpdateText()
	{

		 
	}
	
	public void GameCrashed()
	{
		isCrashed = true;
		isClear = false;
		isOutOfTime = false;
	}
	public void GameOutOfTime()
	{
		isOutOfTime = true;
		isClear = false;
		isCrashed = false;
	}
	public void GameClear()
	{
		isOutOfTime = false;
		isClear = true;
		isCrashed = false;
		bool[] levelCountArray = PlayerPrefsX.GetBoolArray ("levelHold", false, 40);
		
		// Marks index _levelCount+1 as true, so clearing level 3 (index 2) sets index 3; the
		// length check stops a write past the stored array.
		if (levelCountArray.Length > _levelCount + 1 && !levelCountArray [_levelCount + 1]) {
			levelCountArray [_levelCount + 1] = true;
			PlayerPrefsX.SetBoolArray ("levelHold", levelCountArray);
		}
	}

	public string FormatTime()
	{
		string time = string.Empty;
		if(min<10)
		{
			time = "0"+min.ToString()+":";
		}
		else{
			time=min.ToString()+":";
		}
		
		if(sec<10)
		{
			time=time+"0"+sec.ToString();
		}
		else
		{
			time+=sec.ToString();
		}
		return time;
	}

}
