/*
 * Spawns copies of a prefab endlessly, one every czas seconds, just outside a box around the
 * player. Each copy goes on a random side and is rotated so its local up axis points back toward
 * the player.
 */
using UnityEngine;
using System.Collections;

public class ObiektySpecjalne : MonoBehaviour
{
	public GameObject obiekt;
	public GameObject gracz;
	public float czas;
	public int liczba;
	int pozycja;
	float z;
	
	void Start () {
		StartCoroutine(Tworzenie());
		pozycja = 0;
	}
	
	public IEnumerator Tworzenie(){
		while(true){
			// Integer Random.Range excludes its upper bound, so pozycja is 1 to 4: top, right,
			// bottom or left.
			pozycja = Random.Range(1,5);
			// z stays 0 unless liczba is 2; then it is redrawn for each spawn between -1.95 and
			// -0.15.
			if(liczba == 2) z = Random.Range(-1.95f,-0.15f);
			// The integer range gives x offsets from -9 to 8.
			if(pozycja == 1) Instantiate(obiekt,new Vector3(Random.Range(-9,9)+gracz.transform.position.x, 6+gracz.transform.position.y, z), Quaternion.Euler(0, 0, 180));
			if(pozycja == 2) Instantiate(obiekt,new Vector3(9+gracz.transform.position.x, Random.Range(-6,6)+gracz.transform.position.y, z), Quaternion.Euler(0, 0, 90));
			if(pozycja == 3) Instantiate(obiekt,new Vector3(Random.Range(-9,9)+gracz.transform.position.x, -6+gracz.transform.position.y, z), Quaternion.Euler(0, 0, 0));
			if(pozycja == 4) Instantiate(obiekt,new Vector3(-9+gracz.transform.position.x, Random.Range(-6,6)+gracz.transform.position.y, z), Quaternion.Euler(0, 0, 270));
			
			// The prefab itself is rescaled, so the new size affects the next spawn, not the copy
			// just made; y is copied from x.
			if(liczba == 1){
			Vector3 skala = obiekt.transform.localScale;
			skala.x = Random.Range(1.4f,2.8f);
			obiekt.transform.localScale = skala;
			skala = obiekt.transform.localScale;
			skala.y = obiekt.transform.localScale.x;
			obiekt.transform.localScale = skala;
			}
			if(liczba == 2){
			Vector3 skala = obiekt.transform.localScale;
			skala.x = Random.Range(1.8f,4.1f);
			obiekt.transform.localScale = skala;
			skala = obiekt.transform.localScale;
			skala.y = obiekt.transform.localScale.x;
			obiekt.transform.localScale = skala;
			}
			yield return new WaitForSeconds(czas);
		}
	}
}
