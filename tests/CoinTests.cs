/*
 * Plays the coin level (NewWorld) by sending trigger contacts to coins and the goal, then checks
 * the outcome: collecting every coin in time wins, saves the next level and reloads, and running
 * out of time loses. The coins, pointer, goal, music and shaking text are each checked on their
 * own, the pointer against coins it makes itself.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CoinTests : SceneTest
{
	static GameObject EndMessage () => GameObject.Find ("EndMessage");

	[Fact]
	public void CollectingEveryCoinInTimeWinsSavesAndReloads ()
	{
		// A saved level of 3 is expected to become 4 after the win and to bring a banner, which
		// level one does not get.
		PlayerPrefs.SetInt ("Level", 3);
		Screen.width = 1040;
		Host.Load ("NewWorld");
		Frames (1);
		var coins = GameObject.FindGameObjectsWithTag ("Coin");
		Assert.InRange (coins.Length, 1, 15);
		// Each coin stands at its own x.
		Assert.Equal (coins.Length, coins.Select (c => c.transform.position.x).Distinct ().Count ());
		Assert.Matches (@"GUI.Box \(360, \d+, 173, \d+\) Time: 60\nGUI.Box \(560, \d+, 115, \d+\) Coin:" + coins.Length + "\n", Printed ());
		foreach (var coin in coins)
			coin.SendMessage ("OnTriggerEnter");
		Frames (5);
		// The end message is found by name, which works only while it is active.
		Assert.Equal ("Excellent!", EndMessage ().GetComponentInChildren<Text> ().text);
		Assert.Equal (4, PlayerPrefs.GetInt ("Level"));
		Assert.Contains ("StartApp.addBanner AUTOMATIC TOP", Printed ());
		Frames (29);
		Assert.True (AudioListener.pause);
		Frames (2);
		Assert.False (AudioListener.pause);
		Assert.Contains ("Application.LoadLevel NewWorld", Printed ());
	}

	[Fact]
	public void RunningOutOfTimeLosesWithNoBannerOnLevelOne ()
	{
		Host.Load ("NewWorld");
		Frames (201);
		Assert.Equal ("You Lose!", EndMessage ().GetComponentInChildren<Text> ().text);
		Assert.DoesNotContain ("addBanner", Printed ());
	}

	[Fact]
	public void WinningInTheLastSecondsStaysAWin ()
	{
		Host.Load ("NewWorld");
		Frames (190);
		foreach (var coin in GameObject.FindGameObjectsWithTag ("Coin"))
			coin.SendMessage ("OnTriggerEnter");
		Frames (25);
		Assert.Equal ("Excellent!", EndMessage ().GetComponentInChildren<Text> ().text);
	}

	[Fact]
	public void CoinTurnsThenIsGoneAfterItsSound ()
	{
		Host.Load ("NewWorld");
		Frames (11);
		var coin = GameObject.FindGameObjectWithTag ("Coin");
		Assert.Equal (Math.Sin (50 * Math.PI / 180), coin.transform.forward.x, 4);
		coin.SendMessage ("OnTriggerEnter");
		Assert.Contains ("AudioSource.PlayOneShot CoinSound", Printed ());
		Frames (2);
		// The coin is expected to still be there two frames after its sound and to be gone two
		// frames later.
		Assert.Contains (coin, GameObject.FindGameObjectsWithTag ("Coin"));
		Frames (2);
		Assert.DoesNotContain (coin, GameObject.FindGameObjectsWithTag ("Coin"));
	}

	[Fact]
	public void PointerTurnsLevelTowardTheNearestCoinThenGoesDown ()
	{
		var pointer = Host.Make ("Pointer").AddComponent<RotateTarget> ();
		pointer.speed = 1;
		GameObject near = Host.Make ("Near"), far = Host.Make ("Far");
		near.tag = far.tag = "Coin";
		// Near is about 11.2 away and far is 50, so the pointer should turn toward near. Near lies
		// 5 up, yet the forward vector is expected to keep y at 0, turned by at most 0.1 radian in
		// one frame at speed 1.
		near.transform.position = new Vector3 (10, 5, 0);
		far.transform.position = new Vector3 (-50, 0, 0);
		Frames (1);
		Assert.InRange (pointer.transform.forward.x, 0.05f, (float) Math.Sin (0.1));
		Assert.Equal (0, pointer.transform.forward.y, 5);
		UnityEngine.Object.Destroy (near);
		UnityEngine.Object.Destroy (far);
		Frames (2);
		Assert.Equal (-3000, pointer.transform.position.y);
	}

	[Fact]
	public void GoalMovesToTheNextTarget ()
	{
		Host.Load ("NewWorld");
		var goal = GameObject.Find ("Goal");
		goal.SendMessage ("OnTriggerEnter");
		Assert.Equal (GameObject.Find ("NextTarget").transform.position, goal.transform.position);
	}

	[Fact]
	public void MusicPlaysOnceAtStart ()
	{
		Host.Load ("NewWorld");
		Frames (3);
		Assert.Single (Printed ().Split ('\n'), line => line == "AudioSource.PlayOneShot Theme on Music");
	}

	[Fact]
	public void ShakingTextMovesOneUnitAFrameTurningEachDelay ()
	{
		Host.Load ("NewWorld");
		var text = GameObject.Find ("ShakingText");
		text.GetComponent<RawImageEffects> ().timeDelay = 0.25f;
		var xs = Enumerable.Range (0, 8).Select (_ => { Frames (1); return text.transform.position.x; });
		// With a delay of 0.25, the text is expected to step one unit left for three frames, right
		// for four, then left again.
		Assert.Equal (new float[] { -1, -2, -3, -2, -1, 0, 1, 0 }, xs.ToArray ());
	}
}
