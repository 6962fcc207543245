/*
 * Makes this object emit a small bolt every 0.3 s, alternating between two sides, with offset and
 * size relative to its own x scale.
 */
using UnityEngine;
using System.Collections;

public class RozladowanieWrog : MonoBehaviour {
	
	bool lewaStrona;
	public GameObject blyskawica;
	
	void Start () {
		StartCoroutine(Animacja());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	IEnumerator Animacja(){
		Vector2 pozycja = Vector2.zero;
		while(true){
			if(lewaStrona)
				pozycja = new Vector2(transform.position.x+Random.Range(-0.3f*transform.localScale.x,-0.5f),transform.position.y+Random.Range(-0.3f*transform.localScale.x,-0.5f));
			// The right-side offset is positive on both axes, between 0.5 and 0.3 times the scale;
			// the first bolt lands here because lewaStrona starts false.
			if(!lewaStrona)
				pozycja = new Vector2(transform.position.x+Random.Range(0.5f,0.3f*transform.localScale.x),transform.position.y+Random.Range(0.5f,0.3f*transform.localScale.x));
			GameObject blysk = (GameObject)Instantiate(blyskawica,pozycja,Quaternion.Euler(0,0,Random.Range(1,45)));

	
			// For x scale 3 the width falls between 0.3 and 0.6, and the height is five times
			// that.
			float rozmiar = Random.Range(transform.localScale.x*0.1f,transform.localScale.x*0.2f);
			
			blysk.transform.localScale=new Vector2(rozmiar,rozmiar*5);
			
			yield return new WaitForSeconds (0.3f);
			if(lewaStrona)
				lewaStrona=false;
			else 
				lewaStrona=true;
			
			
			}
	}
}
