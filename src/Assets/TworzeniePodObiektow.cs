/*
 * Every 0.1 seconds it spawns a dziecko copy up to 0.4 units from this object, and on trigger
 * entry it ends the game for a Player-tagged collider or destroys anything not tagged Bariera.
 */
using UnityEngine;
using System.Collections;

public class TworzeniePodObiektow : MonoBehaviour {

	public GameObject dziecko;

	public void Start () {
		StartCoroutine (Tworz());
	}

	public void OnTriggerEnter(Collider other) {
		if(other.tag == "Bariera")	return;
		if(other.tag == "Player")	PanelGry.gameOver = true;
		else	Destroy(other.gameObject);

	}

	public IEnumerator Tworz(){
		// Runs until this object is destroyed or its coroutines stop.
		for (;;) {
			yield return new WaitForSeconds(0.1f);
			Instantiate (dziecko, new Vector3(transform.position.x+Random.Range(-0.4f,0.4f),transform.position.y+Random.Range(-0.4f,0.4f), -0.1f), Quaternion.Euler (0, 0, Random.Range (1, 180)));
		}
	}
}
