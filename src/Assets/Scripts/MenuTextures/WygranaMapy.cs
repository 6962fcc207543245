/*
 * A click with at least one active touch loads Wybor at saved level 1, Koniec at 50, or Edytor
 * otherwise; only one of the three checks can match.
 */
using UnityEngine;

public class WygranaMapy : MonoBehaviour {

	public void OnMouseDown(){
		if(Input.touchCount > 0){
			if(PlayerPrefs.GetInt("NajwyzszyPoziom")==1)
				Application.LoadLevel("Wybor");
			if(PlayerPrefs.GetInt("NajwyzszyPoziom")!=1 && PlayerPrefs.GetInt("NajwyzszyPoziom")!=50)
				Application.LoadLevel("Edytor");
			if(PlayerPrefs.GetInt("NajwyzszyPoziom")==50)
				Application.LoadLevel("Koniec");

		}
	}
}
