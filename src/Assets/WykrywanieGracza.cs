/*
 * When Gracz's rigidbody comes within 3 units of this one on both x and y, it releases five chmura
 * copies half a second apart. It then waits ten seconds, and spr blocks any restart until that
 * wait ends.
 */
using UnityEngine;
using System.Collections;

public class WykrywanieGracza : MonoBehaviour {
	public GameObject chmura;

	private bool spr;
	private float odlegloscX;
	private float odlegloscY;
	private float wykrywanie = 3;

	public void Update () {
		odlegloscX=rigidbody.position.x-GameObject.Find("Gracz").rigidbody.position.x;
		odlegloscY=rigidbody.position.y-GameObject.Find("Gracz").rigidbody.position.y;
		
		// A square test, not a circle: for example, dx 2.5 and dy -3 count as inside.
		if((odlegloscX>=-wykrywanie)&&(odlegloscX<=wykrywanie)&&(odlegloscY>=-wykrywanie)&&(odlegloscY<=wykrywanie)&&(!spr))	StartCoroutine(Plucie());
	}
	public IEnumerator Plucie(){
		
		spr=true;
		for(int i=0;i<5;i++){
			Instantiate (chmura,new Vector3(transform.position.x,transform.position.y, -0.1f), Quaternion.Euler (0, 0, Random.Range (1, 180)));
			yield return new WaitForSeconds(0.5f);
		}
		// From the first cloud to the reset takes 2.5 + 10 = 12.5 seconds.
		yield return new WaitForSeconds (10);
		spr = false;
	}
}
