/*
 * A collision with a Player-tagged object sets the shared KontrolaGracza.zamrozony flag, and a
 * coroutine clears it once more than two seconds have passed since that collision.
 */
using UnityEngine;
using System.Collections;

public class Zamrazanie : MonoBehaviour {

	private float zamrozony;

	public void OnCollisionEnter(Collision other){
		if(other.gameObject.tag == "Player")	Zamrozenie ();
	}

	public void Zamrozenie(){
		zamrozony = Time.time;
		KontrolaGracza.zamrozony = true;
		StartCoroutine(Odmrazanie());
	}

	private IEnumerator Odmrazanie(){
		// The loop also ends at once if other code clears the flag first.
		while(KontrolaGracza.zamrozony){
			if(zamrozony+2<Time.time)	KontrolaGracza.zamrozony = false;
			yield return null;
		}
	}
}
