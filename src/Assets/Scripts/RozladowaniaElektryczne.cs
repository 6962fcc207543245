/*
 * Lightning ability button: touching it spawns a burst of bolts around the player and then locks
 * the button for a cooldown, with spr true for the whole burst and cooldown.
 */
using UnityEngine;
using System.Collections;

public class RozladowaniaElektryczne : MonoBehaviour {
	
	GameObject gracz;
	public GameObject blyskawica;
	bool spr;
	
	void Start () {
		gracz = GameObject.Find("Gracz");
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount > 0){
			Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			// With two or more touches only the second touch is tested.
			if(Input.touchCount>1)
				ray = Camera.main.ScreenPointToRay(Input.GetTouch(1).position);
			RaycastHit hit = new RaycastHit();
			if(Physics.Raycast(ray,out hit)){
				if(hit.collider.gameObject==gameObject && spr==false){
					StartCoroutine(Animacja());
					
					GameObject.Find("Blysk/przycisk").collider.enabled=false;
					GameObject.Find("Blysk/przycisk").renderer.enabled=false;
					GameObject.Find("Blysk/ikonka").renderer.enabled=false;
				}
			}
		}	
		// Kept hidden and unclickable while paused or while spr is set.
		if(!PanelGry.pauza && spr==false){
			renderer.enabled=true;
			collider.enabled=true;
			GameObject.Find("Blysk/ikonka").renderer.enabled=true;
		} else{
			renderer.enabled=false;
			collider.enabled=false;
			GameObject.Find("Blysk/ikonka").renderer.enabled=false;
		}
		
	}
	
	IEnumerator Animacja(){
		spr=true;
		// Fifteen bolts at 0.15 s intervals, each within 2.2 units of the player on both axes,
		// rotated 1 to 179 degrees, with width 0.5 to 1 and height five times the width.
		for(int i=0;i<15;i++){
			int losowanie = Random.Range(1,4);
			Vector2 pozycja = new Vector2(gracz.transform.position.x+Random.Range(-2.2f,2.2f),gracz.transform.position.y+Random.Range(-2.2f,2.2f));
			GameObject blysk = (GameObject)Instantiate(blyskawica,pozycja,Quaternion.Euler(0,0,Random.Range(1,180)));

	
			float rozmiar = Random.Range(0.5f,1f);
			
			blysk.transform.localScale=new Vector2(rozmiar,rozmiar*5);

			yield return new WaitForSeconds (0.15f);
		}
		// The 30 s cooldown starts only after the burst, about 2.25 s, has finished.
		yield return new WaitForSeconds(30);
		spr=false;
		GameObject.Find("Blysk/przycisk").collider.enabled=true;
		GameObject.Find("Blysk/przycisk").renderer.enabled=true;
		GameObject.Find("Blysk/ikonka").renderer.enabled=true;
	}
}
