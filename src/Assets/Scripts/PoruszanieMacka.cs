/*
 * Plays this object's looped audio for half a second when a trigger collider with a tag outside
 * the list enters. The static sprawdzanie flag is shared by every instance and blocks new
 * playbacks until that half second ends.
 */
using UnityEngine;
using System.Collections;

public class PoruszanieMacka : MonoBehaviour {

	// Use this for initialization
	public static bool sprawdzanie = false;
	void Start () {
		sprawdzanie=true;	
		audio.loop=true;
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.tag=="Obrazenia" || other.tag=="Pozarcie" || other.tag=="Player" || other.tag=="Prad" || other.tag=="Spozycie" || other.tag=="Mgla" || other.tag=="Bariera" || other.tag=="Wrog" || other.tag=="Untagged" )
			return;

			if(sprawdzanie)
				StartCoroutine(Animacja());
	}
	
	IEnumerator Animacja(){
		audio.Play();
		
		sprawdzanie=false;
		yield return new WaitForSeconds(0.5f);
		audio.Pause();
		sprawdzanie=true;
	}
}
