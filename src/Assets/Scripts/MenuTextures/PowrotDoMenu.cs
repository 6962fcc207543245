/*
 * Clicking loads the scene named Menu by its scene name.
 */
using UnityEngine;

public class PowrotDoMenu : MonoBehaviour {

	public void OnMouseDown(){
		Application.LoadLevel("Menu");
	}
}
