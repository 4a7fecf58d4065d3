/*
 * Loads the menu scene and calls the menu scripts' button methods directly. It checks which panels
 * show, which URLs and ad calls are printed, what loads, and how the saved level-unlock flags
 * (levelHold) are created, padded and read back by the level buttons and lock overlays.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// Loads the menu and runs one frame, so its scripts have woken and started before the object
	/// is looked up by name.
	/// </summary>
	static T LoadMenu<T> (string name) where T : Component
	{
		Host.Load ("Menu");
		Frames (1);
		return GameObject.Find (name).GetComponent<T> ();
	}

	[Fact]
	public void TitleMenuSetsItsTitleSwitchesPanelsAndOpensTheStore ()
	{
		var title = LoadMenu<GameMenu> ("Title");
		Assert.NotEmpty (title.mTitle.GetComponent<Text> ().text);
		title.StartLevel ();
		Assert.True (!title.a1.active && title.a2.active);
		Printed ();
		title.MoreGames ();
		title.Rate ();
		Assert.Matches (@"^Application.OpenURL market://search\?q=\S.*\nApplication.OpenURL market://details\?id=\S+\n$", Printed ());
	}

	[Fact]
	public void MainMenuSwitchesPanelsVotesAndQuitsAfterAnAd ()
	{
		var menu = LoadMenu<UIFonctionMenu> ("Menu");
		menu.PlayButton ();
		Assert.True (!menu.AnaMenu.active && menu.LevelMenu.active);
		menu.MenuButton ();
		Assert.True (menu.AnaMenu.active && !menu.LevelMenu.active);
		Printed ();
		menu.VoteButton ();
		menu.QuitButton ();
		Assert.Matches (@"^Application.OpenURL market://details\?id=\S+\nStartApp.showAd\nStartApp.loadAd\nApplication.Quit\n$", Printed ());
	}

	[Fact]
	public void LevelChoiceSavesLevelOneOpenLoadsItAndSwitchesPanels ()
	{
		var choose = LoadMenu<LevelChooseMenu> ("Menu");
		// With no save, the menu is expected to write forty flags with only level 1 open.
		Assert.Equal (new[] { true }.Concat (new bool[39]), PlayerPrefsX.GetBoolArray ("levelHold"));
		choose.MenuChange ();
		Assert.True (choose.changeMenu.active && choose.otherMenu.All (panel => !panel.active));
		choose.ikinciMenu (true);
		Assert.True (choose.rightMenu.active && !choose.leftMenu.active);
		choose.ikinciMenu (false);
		Assert.True (!choose.rightMenu.active && choose.leftMenu.active);
		Printed ();
		choose.LevelClickButton (0);
		Assert.Equal ("LOADING ...", choose.LoadingText.text);
		Assert.Equal ("Application.LoadLevel game_1\n", Printed ());
	}

	[Fact]
	public void LockedLevelSaysSoAndLoadsNothing ()
	{
		var choose = LoadMenu<LevelChooseMenu> ("Menu");
		Printed ();
		choose.LevelClickButton (1);
		Assert.Equal ("2. level locked !!", choose.LoadingText.text);
		Assert.Equal ("", Printed ());
	}

	[Fact]
	public void AnOldSaveOfTenIsPaddedToFortyKeepingItsValues ()
	{
		var old = new bool[10];
		old[2] = old[9] = true;
		PlayerPrefsX.SetBoolArray ("levelHold", old);
		LoadMenu<LevelChooseMenu> ("Menu");
		var expected = new bool[40];
		expected[0] = expected[2] = expected[9] = true;
		Assert.Equal (expected, PlayerPrefsX.GetBoolArray ("levelHold"));
	}

	[Fact]
	public void LockOverlayGoesOnceItsLevelOpens ()
	{
		var hold = new bool[40];
		hold[0] = hold[1] = true;
		PlayerPrefsX.SetBoolArray ("levelHold", hold);
		var menu = LoadMenu<UIFonctionMenu> ("Menu");
		menu.PlayButton ();
		// The locks are fetched before the frame because Find cannot reach a destroyed object;
		// these references then test false once destroyed.
		GameObject lock2 = GameObject.Find ("Lock2"), lock3 = GameObject.Find ("Lock3");
		Frames (1);
		Assert.True (!lock2 && lock3);
		// Opening level 3 in the save is expected to remove Lock3 by the next frame, without
		// reloading the menu.
		hold[2] = true;
		PlayerPrefsX.SetBoolArray ("levelHold", hold);
		Frames (1);
		Assert.False (lock3);
	}

	[Fact]
	public void CoinLevelButtonsLockAboveTheSavedLevelAndLoadTheirLevel ()
	{
		var one = LoadMenu<Levels> ("CoinLevel1");
		var two = GameObject.Find ("CoinLevel2");
		Assert.Equal ("1", one.gameObject.GetComponentInChildren<Text> ().text);
		// With no saved Level, button 2 is expected to be locked, with an X label, a red image and
		// a disabled button.
		Assert.Equal ("X", two.GetComponentInChildren<Text> ().text);
		Assert.Equal (Color.red, two.GetComponent<Image> ().color);
		Assert.False (two.GetComponent<Button> ().enabled);
		one.LoadLevel ();
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
		Assert.Equal ("NewWorld", Application.loadedLevelName);
	}
}
