/*
 * Clicking reruns the linked Menu's Start, refreshing its label and buttons.
 */
using UnityEngine;

public class ZaczacNowaGreNie : MonoBehaviour {

	public Menu menu;
	
	public void OnMouseDown(){
		menu.Start();
	}
}
