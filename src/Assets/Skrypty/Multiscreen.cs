/*
 * Forces the main camera's aspect ratio to 16:9 at start.
 */
using UnityEngine;

public class Multiscreen : MonoBehaviour {
	
	void Start (){
		Camera.main.aspect = 1.7777777777777777777777777777778f;
	}
}
