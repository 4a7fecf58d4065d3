using UnityEngine;
using UnityEngine.UI;

public class LevelButtonControl : MonoBehaviour {

	public int levelCountHold;

	bool[] array;
	
	// Use this for initialization
	void Awake () {
		array = PlayerPrefsX.GetBoolArray ("levelHold");
		// Removes this button once its levelHold slot is true.
		if (array.Length > levelCountHold && array[levelCountHold]) {
				Destroy (gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Rechecked every frame so an unlock during play applies.
		array = PlayerPrefsX.GetBoolArray ("levelHold");
		if (array.Length > levelCountHold && array[levelCountHold]) {
			Destroy (gameObject);
		}
	}
}
