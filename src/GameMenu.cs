/*
 * Main menu handlers: Awake sets the title text, StartLevel hides panel a1 and shows a2, and the
 * other two buttons open a store search and the store page for this app.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMenu : MonoBehaviour
{
	public GameObject mTitle;
	private string mCompany;
	private string mIdentifier;
	public GameObject a1;	
	public GameObject a2;

	void Awake()
	{
		mTitle.GetComponent<Text>().text = "Pick Up Simulator";
		mCompany = "Galdelio Games";
		mIdentifier = "com.galdelio.pickupsimulator";
	}
	//Start Butonunun Fonksiyonu
	public void StartLevel(){
		a1.active=false;
		a2.active=true;
	}
	public void MoreGames()
	{
		Application.OpenURL("market://search?q=" + mCompany);
	}
	public void Rate()
	{
		Application.OpenURL("market://details?id=" + mIdentifier);
	}
}
