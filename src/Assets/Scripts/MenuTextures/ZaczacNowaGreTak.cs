/*
 * Clicking this object's collider loads the Wstep scene, restarting play.
 */
using UnityEngine;

public class ZaczacNowaGreTak : MonoBehaviour {

	public void OnMouseDown(){
		Application.LoadLevel("Wstep");
	}
}
