/*
 * A click stores 0 under "Zywienie", which WyborJedzenia reads every frame.
 */
using UnityEngine;

public class WyborMiesa : MonoBehaviour {

	public void OnMouseDown () {
		PlayerPrefs.SetInt ("Zywienie", 0);
	}
}
