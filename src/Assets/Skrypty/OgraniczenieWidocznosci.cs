/*
 * Grows the object's x and y scale every unpaused frame and destroys it after a fixed time. With
 * liczba 0 it grows 0.025 per frame and lives five seconds; with liczba 1 it starts at a random
 * size between 0.5 and 1.5 and grows 0.005 per frame for two seconds.
 */
using UnityEngine;
using System.Collections;

public class OgraniczenieWidocznosci : MonoBehaviour
{
	public int liczba;
	void Start () {
		StartCoroutine(Zniszcz());
		if(liczba == 1){
		Vector3 skala = transform.localScale;
		skala.x = Random.Range(0.5f,1.5f);
		transform.localScale = skala;
		skala = transform.localScale;
		skala.y = transform.localScale.x;
		transform.localScale = skala;
		}
	}
	
	void Update () {
		if(liczba == 0 && !PanelGry.pauza){
		Vector3 skala = transform.localScale;
		skala.x = transform.localScale.x + 0.025f;
		transform.localScale = skala;
		skala = transform.localScale;
		skala.y = transform.localScale.y + 0.025f;
		transform.localScale = skala;
		}
		if(liczba == 1 && !PanelGry.pauza){
		Vector3 skala = transform.localScale;
		skala.x = transform.localScale.x + 0.005f;
		transform.localScale = skala;
		skala = transform.localScale;
		skala.y = transform.localScale.y + 0.005f;
		transform.localScale = skala;
		}
	}
	
	IEnumerator Zniszcz(){
		// Any other liczba skips both waits, so the object is destroyed at once.
		if(liczba == 0)
        yield return new WaitForSeconds(5);
		if(liczba == 1)
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
    }
}
