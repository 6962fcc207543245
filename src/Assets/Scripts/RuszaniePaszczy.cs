/*
 * Plays the player's bite when this trigger meets a collider whose tag is not in the ignore list:
 * a sound plays and the player's jaw pieces step through four frames and back. The static
 * sprawdzanie flag is shared by every instance, so only one bite runs at a time across all of
 * them.
 */
using UnityEngine;
using System.Collections;

public class RuszaniePaszczy : MonoBehaviour {

	// Use this for initialization
	public static bool sprawdzanie = false;
	
	void Start () {
		sprawdzanie=true;
	}
	
	void OnTriggerEnter (Collider other) {
		// Objects carrying any of these tags never start a bite.
		if (other.tag=="Obrazenia" || other.tag=="Pozarcie" || other.tag=="Player" || other.tag=="Prad" || other.tag=="Spozycie" || other.tag=="Mgla" || other.tag=="Bariera" || other.tag=="Roslina" || other.tag=="ObrazeniaWrog" || other.tag=="BlyskawicaWrog" || other.tag=="Finish")
			return;
		
			// Cleared here and set again at the end of Animacja, so triggers arriving during a
			// bite are dropped.
			if(sprawdzanie){
				audio.Play();
				StartCoroutine(Animacja());
				sprawdzanie=false;
			}
	}
	
	/// <summary>
	/// Frames run 1, 2, 3, 4 held for 0.2 s, then 3, 2 and back to 1, with 0.07 s per other step,
	/// 0.55 s in all; the jaw children are looked up by path under Gracz at every step.
	/// </summary>
	IEnumerator Animacja(){
		
		GameObject.Find("Gracz/SzczekaL").renderer.enabled=false;
		GameObject.Find("Gracz/SzczekaL2").renderer.enabled=true;
		GameObject.Find("Gracz/SzczekaP").renderer.enabled=false;
		GameObject.Find("Gracz/SzczekaP2").renderer.enabled=true;
		yield return new WaitForSeconds(0.07f);
		GameObject.Find("Gracz/SzczekaL2").renderer.enabled=false;
		GameObject.Find("Gracz/SzczekaL3").renderer.enabled=true;
		GameObject.Find("Gracz/SzczekaP2").renderer.enabled=false;
		GameObject.Find("Gracz/SzczekaP3").renderer.enabled=true;
		yield return new WaitForSeconds(0.07f);
		GameObject.Find("Gracz/SzczekaL3").renderer.enabled=false;
		GameObject.Find("Gracz/SzczekaL4").renderer.enabled=true;
		GameObject.Find("Gracz/SzczekaP3").renderer.enabled=false;
		GameObject.Find("Gracz/SzczekaP4").renderer.enabled=true;
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("Gracz/SzczekaL3").renderer.enabled=true;
		GameObject.Find("Gracz/SzczekaL4").renderer.enabled=false;
		GameObject.Find("Gracz/SzczekaP3").renderer.enabled=true;
		GameObject.Find("Gracz/SzczekaP4").renderer.enabled=false;
		yield return new WaitForSeconds(0.07f);
		GameObject.Find("Gracz/SzczekaL2").renderer.enabled=true;
		GameObject.Find("Gracz/SzczekaL3").renderer.enabled=false;
		GameObject.Find("Gracz/SzczekaP2").renderer.enabled=true;
		GameObject.Find("Gracz/SzczekaP3").renderer.enabled=false;
		yield return new WaitForSeconds(0.07f);
		GameObject.Find("Gracz/SzczekaL").renderer.enabled=true;
		GameObject.Find("Gracz/SzczekaL2").renderer.enabled=false;
		GameObject.Find("Gracz/SzczekaP").renderer.enabled=true;
		GameObject.Find("Gracz/SzczekaP2").renderer.enabled=false;
		yield return new WaitForSeconds(0.07f);
		sprawdzanie=true;
	}
}
