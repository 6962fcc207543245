/*
 * Each frame it reflects the stored "Zywienie" value: 0 shows RamkaM and Gracz's SzczekaP and
 * SzczekaL while hiding the three Wlosek children, and 1 shows RamkaR and does the reverse.
 * sprawdzanie records which side was last applied, so the child swap runs once per change, not
 * every frame. A click loads the "Edytor" scene.
 */
using UnityEngine;

public class WyborJedzenia : MonoBehaviour {

	private GameObject gracz;
	private bool sprawdzanie;

	public void Start () {
		gracz = GameObject.Find("Gracz");
		GameObject.Find("RamkaM").renderer.enabled = false;
		GameObject.Find("RamkaR").renderer.enabled = false;
		// The value is chosen so that the first Update applies the stored choice: 0 gives true,
		// which fires the branch for 0. With any value besides 0 or 1, neither Update branch runs
		// and both frames stay hidden.
		if (PlayerPrefs.GetInt ("Zywienie") == 0) sprawdzanie = true;
		else sprawdzanie = false;
	}
	
	public void Update () {
		bool x = true;
		if(PlayerPrefs.GetInt ("Zywienie") == 0){
			GameObject.Find("RamkaM").renderer.enabled = true;
			GameObject.Find("RamkaR").renderer.enabled = false;

			if(sprawdzanie == x){
				GameObject.Find("Gracz/SzczekaP").renderer.enabled = true;
				GameObject.Find("Gracz/SzczekaL").renderer.enabled = true;
				GameObject.Find("Gracz/Wlosek").renderer.enabled = false;
				GameObject.Find("Gracz/Wlosek2").renderer.enabled = false;
				GameObject.Find("Gracz/Wlosek3").renderer.enabled = false;
				sprawdzanie = false;
			}
		}

		if(PlayerPrefs.GetInt ("Zywienie") == 1){
			GameObject.Find("RamkaM").renderer.enabled = false;
			GameObject.Find("RamkaR").renderer.enabled = true;

			if(sprawdzanie == false){
				GameObject.Find("Gracz/SzczekaP").renderer.enabled = false;
				GameObject.Find("Gracz/SzczekaL").renderer.enabled = false;
				GameObject.Find("Gracz/Wlosek").renderer.enabled = true;
				GameObject.Find("Gracz/Wlosek2").renderer.enabled = true;
				GameObject.Find("Gracz/Wlosek3").renderer.enabled = true;
				sprawdzanie = true;
			}
		}
	}

	public void OnMouseDown () {
		Application.LoadLevel ("Edytor");
	}
}
