/*
 * Animates an enemy jaw when the player enters its trigger while not invulnerable: a sound plays
 * and the assigned jaw pieces step through four frames and back. Unlike RuszaniePaszczy, the guard
 * flag here belongs to each instance.
 */
using UnityEngine;
using System.Collections;

public class RuszanieSzczeki : MonoBehaviour {

	public GameObject szczekaP;
	public GameObject szczekaP2;
	public GameObject szczekaP3;
	public GameObject szczekaP4;
	public GameObject szczekaL;
	public GameObject szczekaL2;
	public GameObject szczekaL3;
	public GameObject szczekaL4;
	
	/// <summary>
	/// Start sets it true, so a bite can begin only after Start has run; Animacja sets it back when
	/// done.
	/// </summary>
	public bool sprawdzanie = false;

	// Use this for initialization
	void Start () {
		sprawdzanie=true;
	}
	
	void OnTriggerEnter (Collider other) {

		if (sprawdzanie && other.tag=="Player" && KontrolaGracza.niesmiertelnosc==false){
			StartCoroutine(Animacja());
			audio.Play();
			sprawdzanie=false;
		}
	}
	
	IEnumerator Animacja(){
		szczekaL.renderer.enabled=false;
		szczekaL2.renderer.enabled=true;
		szczekaP.renderer.enabled=false;
		szczekaP2.renderer.enabled=true;
		yield return new WaitForSeconds(0.07f);
		szczekaL2.renderer.enabled=false;
		szczekaL3.renderer.enabled=true;
		szczekaP2.renderer.enabled=false;
		szczekaP3.renderer.enabled=true;
		yield return new WaitForSeconds(0.07f);
		szczekaL3.renderer.enabled=false;
		szczekaL4.renderer.enabled=true;
		szczekaP3.renderer.enabled=false;
		szczekaP4.renderer.enabled=true;
		yield return new WaitForSeconds(0.2f);
		szczekaL3.renderer.enabled=true;
		szczekaL4.renderer.enabled=false;
		szczekaP3.renderer.enabled=true;
		szczekaP4.renderer.enabled=false;
		yield return new WaitForSeconds(0.07f);
		szczekaL2.renderer.enabled=true;
		szczekaL3.renderer.enabled=false;
		szczekaP2.renderer.enabled=true;
		szczekaP3.renderer.enabled=false;
		yield return new WaitForSeconds(0.07f);
		szczekaL.renderer.enabled=true;
		szczekaL2.renderer.enabled=false;
		szczekaP.renderer.enabled=true;
		szczekaP2.renderer.enabled=false;
		// Re-armed right after the last frame with no closing wait, so one cycle takes
		// 0.07+0.07+0.2+0.07+0.07 = 0.48 s.
		sprawdzanie=true;
	}
}
