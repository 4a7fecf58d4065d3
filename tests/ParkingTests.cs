using System.Linq;
using UnityEngine;
using Xunit;

public class ParkingTests : SceneTest
{
	static GameScript LoadParking (string level)
	{
		Host.Load (level);
		Frames (1);
		return GameObject.FindGameObjectWithTag ("game").GetComponent<GameScript> ();
	}

	[Fact]
	public void CountdownShowsTheTimeLeftAndRunsOut ()
	{
		var game = LoadParking ("game_3");
		// With the loading frame, 53 frames, or 5.3 s, have run, and the slider is expected to
		// hold 114.7 while the text shows whole minutes and seconds, 01:54.
		Frames (52);
		Assert.Equal (2, game._levelCount);
		Assert.Equal ("01:54", game.timeText.text);
		Assert.Equal (114.7f, game.slider.value, 3);
		// Forcing the time left to zero, then one frame, must set the out-of-time flag and show
		// the time panel.
		game._levelTimeLeft = 0;
		Frames (1);
		Assert.True (game.isOutOfTime);
		Assert.True (game.GetComponent<UIFunction> ().timeCanvasObject.active);
	}

	[Fact]
	public void ParkingClearsWithFourSensorsInsideUnderTwoKmH ()
	{
		var game = LoadParking ("game_1");
		var car = GameObject.FindGameObjectWithTag ("Car");
		var spot = new Vector3 (0, 0, 20);
		Host.PlaceCar (car, spot, new Vector3 (0, 0, 0.5f));
		// Moving child 3 ten units past the spot leaves the car not wholly inside, so even the
		// slow speed must not clear.
		car.transform.GetChild (3).position = new Vector3 (0, 0, 30);
		Frames (2);
		Assert.False (game.isClear);
		Host.PlaceCar (car, spot, new Vector3 (0, 0, 1));
		Frames (2);
		Assert.False (game.isClear);
		Host.PlaceCar (car, spot, new Vector3 (0, 0, 0.5f));
		Frames (2);
		Assert.True (game.GetComponent<UIFunction> ().clearCanvasObject.active);
		// Clearing unlocks the following level in the saved array, at index _levelCount + 1.
		Assert.True (PlayerPrefsX.GetBoolArray ("levelHold")[game._levelCount + 1]);
	}

	[Fact]
	public void OnlyACrashedItemCrashesTheCar ()
	{
		var game = LoadParking ("game_1");
		var car = GameObject.FindGameObjectWithTag ("Car");
		var wall = Host.Make ("Wall");
		car.SendMessage ("OnCollisionEnter", new Collision { gameObject = wall });
		Frames (1);
		Assert.False (game.GetComponent<UIFunction> ().crashedCanvasObject.active);
		wall.tag = "crashedItem";
		// The same wall crashes the car only once tagged "crashedItem".
		car.SendMessage ("OnCollisionEnter", new Collision { gameObject = wall });
		Frames (1);
		Assert.True (game.GetComponent<UIFunction> ().crashedCanvasObject.active);
	}

	[Fact]
	public void PanelsPauseCloseShowTheNextLevelRestartAndGoToTheMenu ()
	{
		var ui = LoadParking ("game_13").GetComponent<UIFunction> ();
		ui.pauseButton ();
		Assert.True (ui.pauseCanvasObject.active && !ui.gui.active && Time.timeScale < 0.001f);
		ui.closeMenu (ui.pauseCanvasObject);
		Assert.True (!ui.pauseCanvasObject.active && ui.gui.active && Time.timeScale == 1);
		ui.nextGame ();
		var next = ui.NextLevelObject[0].transform;
		Assert.Equal (new[] { false, true, false, false }, new[] { 1, 2, 3, 4 }.Select (i => next.GetChild (i).gameObject.active));
		// Empties the captured output, so the final check sees only the two loads.
		Printed ();
		ui.restartLevel ();
		ui.setMenuLevel ();
		Assert.Equal ("Application.LoadLevel game_13\nApplication.LoadLevel Menu\n", Printed ());
	}

	[Fact]
	public void GuiHiderHidesTheGuiAtStart ()
	{
		Host.Load ("game_1");
		var gui = GameObject.Find ("GUI");
		Host.Make ("Hider").AddComponent<UIControlGui> ();
		Frames (1);
		Assert.False (gui.active);
	}
}
