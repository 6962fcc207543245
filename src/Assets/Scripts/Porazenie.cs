/*
 * Removes this effect object shortly after it spawns, after 0.2 s if tagged Prad and 0.1 s
 * otherwise; an enemy bolt costs the player one health on contact.
 */
using UnityEngine;
using System.Collections;

public class Porazenie : MonoBehaviour {

	// Use this for initialization
	bool dostal = false;
	void Start () {
		if(transform.tag=="Prad")
			StartCoroutine(Zniszcz());
		else
			StartCoroutine(ZniszczSzybciej());
	}
	
	IEnumerator Zniszcz () {
		yield return new WaitForSeconds(0.2f);
		Destroy(gameObject);
	}
	IEnumerator ZniszczSzybciej () {
		yield return new WaitForSeconds(0.1f);
		Destroy(gameObject);
	}
	
	void OnTriggerEnter(Collider other) {
		if(transform.tag=="BlyskawicaWrog" && other.tag=="Player" && KontrolaGracza.niesmiertelnosc==false && dostal==false){
			KontrolaGracza.pasekZdrowia-=1;
			
			// Limits the damage to one hit per bolt object.
			dostal=true;
		}
	}
}
