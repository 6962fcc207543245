/*
 * Steers an object along a random wander heading, turns it to match the player's heading when the
 * player is inside a square detection range, and on certain trigger tags destroys it and
 * decrements PanelGry's object count.
 */
using UnityEngine;
using System.Collections;

public class WytyczanieDrogi : MonoBehaviour {

	public float smooth;
	public float speed;
	public GameObject mieso;
	public float premia;

	private GameObject gracz;
	private int z;
	private float odlegloscX;
	private float odlegloscY;
	private Quaternion target;
	private float wykrywanie;

	/// <summary>
	/// Static, so all instances share it; each Start resets it to false, and while it is true every
	/// instance stops steering.
	/// </summary>
	[System.NonSerialized]
	public static bool porazony;

	public void Start () {
		z=Random.Range(1,179);
		gracz=GameObject.Find ("Gracz");
		porazony = false;
		StartCoroutine(PowracanieWidocznosci());
	}

	public void Update () {

		if(gracz){
			odlegloscX=rigidbody.position.x-gracz.rigidbody.position.x;
			odlegloscY=rigidbody.position.y-gracz.rigidbody.position.y;

			// Outside a box of half-width wykrywanie the wander angle z is used; with wykrywanie
			// 0, almost any offset counts as outside.
			if((odlegloscX<-wykrywanie)||(odlegloscX>wykrywanie)||(odlegloscY<-wykrywanie)||(odlegloscY>wykrywanie))		target = Quaternion.Euler (0, 0, z);
			else		target = Quaternion.Euler (0, 0, gracz.rigidbody.rotation.eulerAngles.z);
		}
		if(!porazony){
			transform.rotation = Quaternion.Slerp (transform.rotation, target, Time.deltaTime * smooth);
			rigidbody.velocity = transform.up * speed;
		}
	}

	public void OnTriggerEnter(Collider other){
		if(other.tag == "Bariera")	return; 
		if(other.tag == "Prad"){
			Instantiate(mieso, new Vector2(transform.position.x, transform.position.y), Quaternion.Euler(0, 0, Random.Range (1,180)));
			Destroy (gameObject);
			PanelGry.iloscObiektow--;
		}
		if(other.tag == "Pozarcie"){
			if(KontrolaGracza.pasekZarcia<=PlayerPrefs.GetInt ("PasekGlodu"))	KontrolaGracza.pasekZarcia+=premia;
			// A premia of 40 adds 0.05 to the x and y scale, but only while the x scale is at most
			// 1.5.
			if(gracz.transform.localScale.x<=1.5f)	gracz.transform.localScale+=new Vector3(premia/800,premia/800,0);
			Destroy (gameObject);
			PanelGry.iloscObiektow--;
			
		}
		if(other.tag == "Wrog"){
			Destroy(gameObject);
			PanelGry.iloscObiektow--;
		}
	}

	public void OnCollisionEnter(Collision collision) {
		z=Random.Range(1,179);
	}

	public void OnTriggerStay(Collider other){
		if(other.tag == "Mgla")	wykrywanie = 0;
	}

	/// <summary>
	/// Resets detection to 2 every second, so fog's zero lasts until the next tick unless
	/// OnTriggerStay keeps reapplying it.
	/// </summary>
	public IEnumerator PowracanieWidocznosci(){
		while(true){
		wykrywanie = 2;
		yield return new WaitForSeconds (1);
		}

	}
}
