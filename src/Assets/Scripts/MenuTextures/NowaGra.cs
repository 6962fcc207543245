/*
 * Loads the Wstep scene when this object's collider is clicked.
 */
using UnityEngine;

public class NowaGra : MonoBehaviour {
	
	public GUIText pytanie;

	public void OnMouseDown(){
		Application.LoadLevel("Wstep");
	}
}
