/*
 * A click stores 1 under "Zywienie", which WyborJedzenia reads every frame.
 */
using UnityEngine;

public class WyborRoslin : MonoBehaviour {

	public void OnMouseDown () {
		PlayerPrefs.SetInt ("Zywienie", 1);
	}
}
