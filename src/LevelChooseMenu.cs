/*
 * Keeps a saved list of 40 level-unlock flags under the "levelHold" key and uses it to decide
 * whether a level button loads its scene. Awake reads the list, pads it to 40 entries and forces
 * the first entry on. The other methods switch which menu panel is visible.
 */
using UnityEngine;

public class LevelChooseMenu : MonoBehaviour
{
	
	public UnityEngine.UI.Text LoadingText;
	public GameObject changeMenu;
	public GameObject[] otherMenu;
	public GameObject rightMenu,leftMenu;
	bool[] array;
	
	
	// Use this for initialization
	void Awake ()	{
		array=PlayerPrefsX.GetBoolArray ("levelHold", false,40);
		// A shorter saved list keeps its values in the first slots and the rest are locked; for
		// example, 12 saved flags fill slots 0–11 and slots 12–39 become false.
		if(array.Length < 40)
		{
			bool[] unlocked = new bool[40];
			unlocked[0]=true;
			for(int x=1;x<unlocked.Length;x++)	{	unlocked[x]=false;	}
			for(int t=0;t<array.Length;t++)	{	unlocked[t]=array[t];	}
			PlayerPrefsX.SetBoolArray ("levelHold", unlocked);
			array=PlayerPrefsX.GetBoolArray ("levelHold", false,40);
		}
		if(array.Length>0)
		{
			// Slot 0 is forced on, so the first level can always be played.
			if(!array[0])
			{
				array[0]=true;
				PlayerPrefsX.SetBoolArray ("levelHold",array);
			}
		}
		else
		{
			bool[] unlocked = new bool[40];
			unlocked[0]=true;
			for(int x=1;x<unlocked.Length;x++)	{	unlocked[x]=false;	}
			PlayerPrefsX.SetBoolArray ("levelHold", unlocked);
			array=PlayerPrefsX.GetBoolArray ("levelHold", false,40);
		}
	}
	
	void Start ()	{	
	}
	
	void Update ()	{	
	}


	
	/// <summary>
	/// _lvlCount is a zero-based slot; for example, 4 loads "game_5" if unlocked, or shows "5.
	/// level locked !!" if not. An index past the list shows nothing, but the list is still saved
	/// back.
	/// </summary>
	public void LevelClickButton(int _lvlCount)	{
		if(array.Length > _lvlCount)
		{
			if(array[_lvlCount])
			{
				LoadingText.text="LOADING ...";
				Application.LoadLevel("game_"+(_lvlCount+1));
			}
			else
			{
				LoadingText.text= (1+_lvlCount)+ ". level locked !!";
			}
		}
		PlayerPrefsX.SetBoolArray ("levelHold",array);
	}
	public void MenuChange ()
	{
		// Null slots in otherMenu are skipped, so empty entries do no harm.
		for(int x=0;x<otherMenu.Length;x++)	
		{	
			if(otherMenu[x])
				otherMenu[x].active=false;	
		}
		changeMenu.active=true;
	}
	public void MenuButtonClick()	{
		
	}
	public void ikinciMenu (bool _right)
	{
		for(int x=0;x<otherMenu.Length;x++)	
		{	
			if(otherMenu[x])
				otherMenu[x].active=false;	
		}
		if(_right) rightMenu.active=true;
		else leftMenu.active=true;
	}
}
