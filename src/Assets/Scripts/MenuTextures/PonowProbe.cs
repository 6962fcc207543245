/*
 * Clicking reloads the scene that is currently loaded, restarting it.
 */
using UnityEngine;

public class PonowProbe : MonoBehaviour {

	public void OnMouseDown(){
		Application.LoadLevel(Application.loadedLevel);
	}

}
