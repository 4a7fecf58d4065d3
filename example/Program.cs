// The start: does the host's part that Unity does in the game. It builds each level's objects in
// code (the scenes are not written), runs frames, presses buttons as a player would and moves the
// car as the physics engine would. Main plays the parking game's first level.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Plays level one through the same steps a player takes: Play, the first level button, a drive
	/// up to the spot, then a halt there until the clear panel shows. It ends by printing the shown
	/// time and the saved unlock flags.
	/// </summary>
	public static void Main ()
	{
		Load ("Menu");
		// A first real frame wakes and starts the menu's scripts, because the zero-second frame
		// inside Load only builds the scene.
		Engine.Frame (0.1f);
		var menu = GameObject.Find ("Menu");
		menu.GetComponent<UIFonctionMenu> ().PlayButton ();
		menu.GetComponent<LevelChooseMenu> ().LevelClickButton (0);
		// A load that the button asked for takes effect at the end of this frame. The menu is
		// cleared and Build makes the parking level, whose scripts first run in the loop below.
		Engine.Frame (0.1f);

		var car = GameObject.FindGameObjectWithTag ("Car");
		var spot = GameObject.Find ("ParkingSpot").collider.bounds.center;
		// This makes twenty-one frames, at z = 0, 1, … 20, each with the car moving forward at 10,
		// as if driving in.
		for (var z = 0f; z <= spot.z; z += 1) {
			PlaceCar (car, new Vector3 (0, 0, z), new Vector3 (0, 0, 10));
			Engine.Frame (0.1f);
		}
		var ui = GameObject.FindGameObjectWithTag ("game").GetComponent<UIFunction> ();
		// At the spot the speed halves each frame (10, 5, 2.5, …) as the car brakes. The loop has
		// no other limit: it runs until the game shows the clear panel.
		for (var speed = 10f; !ui.clearCanvasObject.active; speed /= 2) {
			PlaceCar (car, spot, new Vector3 (0, 0, speed));
			Engine.Frame (0.1f);
		}
		Console.WriteLine ("Level cleared, time shown " + ui.GetComponent<GameScript> ().timeText.text);
		Console.WriteLine ("levelHold " + string.Concat (PlayerPrefsX.GetBoolArray ("levelHold").Select (open => open ? '1' : '0')));
	}

	// Loads a level of the build as the game's first scene.
	public static void Load (string level)
	{
		// Build indices are 0 for Menu, 1 to 40 for game_1 to game_40, and 41 for NewWorld.
		// Application.loadedLevel is the name's place in this array, so game_1 gives 1.
		Engine.levels = new[] { "Menu" }.Concat (Enumerable.Range (1, 40).Select (n => "game_" + n)).Append ("NewWorld").ToArray ();
		Engine.build = Build;
		Application.LoadLevel (level);
		// LoadLevel only flags the load. This zero-second frame advances no time, then clears
		// whatever scene there was and builds the level.
		Engine.Frame (0);
	}

	static void Build (string level)
	{
		// Every other name builds the same parking level, which covers all forty game_ levels.
		if (level == "Menu")
			BuildMenu ();
		else if (level == "NewWorld")
			BuildCoinLevel ();
		else
			BuildParkingLevel ();
	}

	public static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		var obj = new GameObject (name) { active = active };
		// A null parent leaves a root object. An inactive parent hides its children from Find and
		// from the frame loop.
		obj.transform.parent = parent?.transform;
		return obj;
	}

	static Text MakeText (string name, GameObject parent = null) => Make (name, parent).AddComponent<Text> ();

	static void BuildMenu ()
	{
		var title = Make ("Title").AddComponent<GameMenu> ();
		title.mTitle = MakeText ("TitleText").gameObject;
		title.a1 = Make ("a1");
		title.a2 = Make ("a2", null, false);

		var menu = Make ("Menu");
		var main = menu.AddComponent<UIFonctionMenu> ();
		main.AnaMenu = Make ("AnaMenu");
		main.LevelMenu = Make ("LevelMenu", null, false);
		var choose = menu.AddComponent<LevelChooseMenu> ();
		choose.LoadingText = MakeText ("LoadingText");
		choose.leftMenu = Make ("Levels1to20", main.LevelMenu);
		choose.rightMenu = Make ("Levels21to40", main.LevelMenu, false);
		choose.changeMenu = main.LevelMenu;
		choose.otherMenu = new[] { main.AnaMenu, choose.leftMenu, choose.rightMenu };
		// n runs from 1 to 39 and makes Lock2 to Lock40 with levelCountHold n. For example, n = 19
		// gives Lock20 under the first panel and n = 20 gives Lock21 under the second; level 1
		// gets no lock.
		for (var n = 1; n < 40; n++)
			Make ("Lock" + (n + 1), n < 20 ? choose.leftMenu : choose.rightMenu).AddComponent<LevelButtonControl> ().levelCountHold = n;

		for (var n = 1; n <= 3; n++) {
			var button = Make ("CoinLevel" + n);
			button.AddComponent<Image> ();
			button.AddComponent<Button> ();
			button.AddComponent<Levels> ().level = n;
			MakeText ("Label", button).text = n.ToString ();
		}
	}

	static void BuildParkingLevel ()
	{
		var game = Make ("Game");
		game.tag = "game";
		var script = game.AddComponent<GameScript> ();
		var gui = Make ("GUI");
		script.timeText = MakeText ("TimeText", gui);
		script.txtTimeText = MakeText ("TimeLabel", gui);
		script.slider = Make ("TimeSlider", gui).AddComponent<Slider> ();
		var ui = game.AddComponent<UIFunction> ();
		ui.clearCanvasObject = Make ("ClearPanel", null, false);
		ui.timeCanvasObject = Make ("TimePanel", null, false);
		ui.crashedCanvasObject = Make ("CrashedPanel", null, false);
		ui.pauseCanvasObject = Make ("PausePanel", null, false);
		var next = Make ("NextLevelPanel", null, false);
		for (var i = 0; i < 5; i++)
			Make ("NextLevel" + i, next, false);
		ui.NextLevelObject = new[] { next };

		var spot = Make ("ParkingSpot");
		// The spot covers x from -1.5 to 1.5, y from -1 to 1 and z from 17 to 23.
		spot.AddComponent<Collider> ().bounds = new Bounds (new Vector3 (0, 0, 20), new Vector3 (3, 2, 6));
		spot.AddComponent<CarParkingSpot> ();

		var car = Make ("Car");
		car.tag = "Car";
		car.AddComponent<Rigidbody> ();
		car.AddComponent<CarCrashedScript> ();
		for (var i = 0; i < 4; i++)
			Make ("Sensor" + i, car).tag = "carSensor";
		PlaceCar (car, new Vector3 (0, 0, 0), new Vector3 (0, 0, 0));
	}

	// Where the physics engine puts the car: its four corner sensors move with it.
	public static void PlaceCar (GameObject car, Vector3 position, Vector3 velocity)
	{
		car.transform.position = position;
		car.rigidbody.velocity = velocity;
		for (var i = 0; i < 4; i++)
			car.transform.GetChild (i).position = position + new Vector3 (i % 2 == 0 ? -0.8f : 0.8f, 0, i < 2 ? -2 : 2);
	}

	static void BuildCoinLevel ()
	{
		for (var i = 0; i < 20; i++) {
			var point = Make ("CheckPoint" + i);
			point.tag = "CheckPoint";
			point.transform.position = new Vector3 (i * 10, 0, 30);
		}

		var coin = Make ("Coin");
		// Once out of the scene, the coin is never found by name or tag and no frame runs its
		// scripts. Copies made from it by Instantiate join the scene; it does not.
		Engine.scene.Remove (coin);
		coin.tag = "Coin";
		coin.AddComponent<AudioSource> ();
		coin.AddComponent<Collider> ();
		coin.AddComponent<Sphere> ().sound = new AudioClip { name = "CoinSound" };

		var settings = Make ("GameSettings").AddComponent<GameSettings> ();
		settings.coin = coin;
		settings.perLevelCoinCount = 5;
		settings.perLevelTime = 4;
		settings.endGui = Make ("EndGui");
		settings.endMessage = Make ("EndMessage", null, false);
		MakeText ("EndText", settings.endMessage);

		Make ("Pointer").AddComponent<RotateTarget> ().speed = 2;
		Make ("Goal").AddComponent<GoalTarget> ();
		Make ("NextTarget").transform.position = new Vector3 (0, 0, 100);
		var music = Make ("Music");
		music.AddComponent<AudioSource> ();
		music.AddComponent<BgMusic> ().levelBackgroundMusic = new AudioClip { name = "Theme" };
		MakeText ("ShakingText").gameObject.AddComponent<RawImageEffects> ();
	}
}
