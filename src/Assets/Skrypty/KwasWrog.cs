/*
 * Every five seconds spawns a kwas copy at this object's x and y with z 0.1, turned 90 degrees
 * clockwise from its z angle and scaled to 0.15 of its x scale.
 */
using UnityEngine;
using System.Collections;

public class KwasWrog : MonoBehaviour
{
	public GameObject kwas;
	
	void Start () {
		StartCoroutine(Animacja());
	}
	
	public IEnumerator Animacja(){
		while(true){
			GameObject pocisk = (GameObject)Instantiate(kwas,new Vector3(transform.position.x, transform.position.y, 0.1f), Quaternion.Euler(0, 0, (transform.eulerAngles.z - 90)));
			Vector3 skala = pocisk.transform.localScale;
			skala.x = transform.localScale.x * 0.15f;
			pocisk.transform.localScale = skala;
			skala = pocisk.transform.localScale;
			skala.y = transform.localScale.x * 0.15f;
			pocisk.transform.localScale = skala;
			// Static field: one assignment covers every LotKwasu instance.
			LotKwasu.wrogi = true;
			yield return new WaitForSeconds(5);
		}
	}
}
