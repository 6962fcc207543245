/*
 * Clicking loads the scene at build index NajwyzszyPoziom plus 3.
 */
using UnityEngine;

public class Kontynuuj : MonoBehaviour {

	public void OnMouseDown(){
		Application.LoadLevel(PlayerPrefs.GetInt("NajwyzszyPoziom")+3);
	}

}
