// Replacement for the PlayerPrefsX array-prefs helper: stores a bool array in PlayerPrefs as a string of 0s and 1s.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetBoolArray (string key, bool[] boolArray) =>
		PlayerPrefs.SetString (key, string.Concat (boolArray.Select (b => b ? '1' : '0')));

	public static bool[] GetBoolArray (string key) => GetBoolArray (key, false, 0);

	// The saved array, or defaultSize entries of defaultValue when nothing is saved.
	public static bool[] GetBoolArray (string key, bool defaultValue, int defaultSize) =>
		PlayerPrefs.HasKey (key) ? PlayerPrefs.GetString (key).Select (c => c == '1').ToArray () : Enumerable.Repeat (defaultValue, defaultSize).ToArray ();
}
