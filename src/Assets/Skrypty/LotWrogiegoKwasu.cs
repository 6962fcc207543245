/*
 * Flies a projectile along its local up axis at a constant speed. On touching a Player-tagged
 * collider it removes one health point and destroys itself; otherwise it destroys itself after two
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class LotWrogiegoKwasu : MonoBehaviour
{
	float poczatkoweX;
	float poczatkoweY;
	public static bool wrogi;
	
	void Start () {
		poczatkoweX = transform.position.x;
		poczatkoweY = transform.position.y;
		StartCoroutine(Zniszcz());
	}
	void Update () {
		rigidbody.velocity = transform.up * 4;
	}
	
	void OnTriggerEnter(Collider other){
		if(other.tag == "Player"){
			KontrolaGracza.pasekZdrowia -= 1;
			Destroy(gameObject);
		}
	}
	
	IEnumerator Zniszcz(){
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
    }

}
