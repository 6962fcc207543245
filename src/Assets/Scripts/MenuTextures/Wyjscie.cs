/*
 * Clicking quits the application; the editor ignores Application.Quit.
 */
using UnityEngine;

public class Wyjscie : MonoBehaviour {

	public void OnMouseDown(){		
		Application.Quit();		
	}	
}
