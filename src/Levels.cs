/*
 * Level-select button: it locks itself when its level is above the saved "Level", though level 1
 * always stays open; pressing it saves its level and loads "NewWorld".
 */
using UnityEngine;
using UnityEngine.UI;

public class Levels : MonoBehaviour
{
	public int level;
	void Awake()
	{
		
		if(PlayerPrefs.GetInt("Level")<level && level!=1)
			{
				gameObject.GetComponentInChildren<Text>().text="X";
				gameObject.GetComponent<Image>().color=Color.red;
				gameObject.GetComponent<Button>().enabled=false;
			}
	}
	public void LoadLevel()
	{
		PlayerPrefs.SetInt("Level",level);
		Application.LoadLevel("NewWorld");
	}
}
