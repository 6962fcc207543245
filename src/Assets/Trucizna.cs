/*
 * When the player touches this object while it is shown, it spawns the kwas prefab at Gracz, plays
 * the attached audio and hides the Trucizna/przycisk and Trucizna/ikonka children for ten seconds.
 * Update handles the touch and, every frame, shows or hides this object's renderer and collider
 * from PanelGry.pauza and the spr flag, which Animacja sets at its start and clears when the
 * cooldown ends.
 */
using UnityEngine;
using System.Collections;

public class Trucizna : MonoBehaviour {
	
	public GameObject kwas;

	private GameObject gracz;
	private bool spr;

	public void Start () {
		gracz=GameObject.Find ("Gracz");
	
	}
	
	public void Update () {
		if (Input.touchCount > 0) {
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			
			// With two or more touches, the ray comes from the second touch, not the first.
			if(Input.touchCount > 1)
				ray = Camera.main.ScreenPointToRay(Input.GetTouch(1).position);
			
			if (Physics.Raycast(ray, out hit) && hit.collider.gameObject == gameObject) {
				// spr stays true for the whole cooldown, so touches during it do nothing.
				if((!spr)){
					StartCoroutine(Animacja()); 
					audio.Play ();
					GameObject.Find ("Trucizna/przycisk").collider.enabled = false;
					GameObject.Find ("Trucizna/przycisk").renderer.enabled = false;
					GameObject.Find ("Trucizna/ikonka").renderer.enabled = false;
				}
			}
		}

		// Shown only when the game is not paused and no cooldown is running.
		if((PanelGry.pauza == false)&&(!spr)){
			renderer.enabled = true;
			collider.enabled = true;
			GameObject.Find ("Trucizna/ikonka").renderer.enabled = true;
		}
		else{
			renderer.enabled = false;
			collider.enabled = false;
			GameObject.Find ("Trucizna/ikonka").renderer.enabled = false;
		}
	}

	public IEnumerator Animacja(){

		spr=true;
		// Position copies Gracz's x and y with z fixed at 0.1, and the rotation copies Gracz's z
		// angle.
		Instantiate (kwas,new Vector3(gracz.transform.position.x,gracz.transform.position.y,0.1f),Quaternion.Euler(0,0,gracz.transform.eulerAngles.z)); 
		yield return new WaitForSeconds (10);
		GameObject.Find ("Trucizna/przycisk").collider.enabled = true;
		GameObject.Find ("Trucizna/przycisk").renderer.enabled = true;
		GameObject.Find ("Trucizna/ikonka").renderer.enabled = true;
		spr = false;
	}

}
