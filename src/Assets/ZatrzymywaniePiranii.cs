/*
 * Sets the shared PogonPiranie.zatrzymane flag each physics step a Player-tagged collider stays
 * inside this trigger.
 */
using UnityEngine;

public class ZatrzymywaniePiranii : MonoBehaviour {

	public void OnTriggerStay(Collider other){
		if(other.gameObject.tag == "Player")	PogonPiranie.zatrzymane = true;
	}
}
