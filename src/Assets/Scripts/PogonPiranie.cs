/*
 * Steers this enemy toward the object named Gracz and drives its rigidbody along its facing,
 * mirroring the sprite by heading. Steering is skipped while the static zatrzymane flag is true,
 * and a coroutine resets that flag to false every second. Touching the player lowers health by one
 * and grants two seconds of invulnerability, while untagged objects it touches are destroyed and
 * counted off PanelGry.iloscObiektow.
 */
using UnityEngine;
using System.Collections;

public class PogonPiranie : MonoBehaviour {

	public float speed;
	public float smooth;
	GameObject gracz;
	Quaternion target;
	public static bool zatrzymane = false;
	
	// Use this for initialization
	void Start () {
		gracz=GameObject.Find("Gracz");
		StartCoroutine(ZmianaPredkosci());
	}
	
	// Update is called once per frame
	void Update () {
		if(!zatrzymane){
			Vector3 dir = gracz.transform.position-transform.position; 
			// Angle from +x in degrees: a player straight above gives dir (0,1) and so 90, which
			// turns transform.right toward the player.
			float angle = Mathf.Atan2(dir.y,dir.x) * Mathf.Rad2Deg; 
			target = Quaternion.AngleAxis(angle, Vector3.forward);
			transform.rotation=Quaternion.Slerp(transform.rotation,target,Time.deltaTime*smooth);
			
			rigidbody.velocity=transform.right*speed;
		}
		
		// Angles from 180 to 360 mean a downward or leftward heading, so the x scale is forced to
		// exactly -1 to mirror the sprite; otherwise it is forced to 1.
		if(transform.rotation.eulerAngles.z<=360 && transform.rotation.eulerAngles.z>=180){
			transform.localScale=new Vector3(-1,transform.localScale.y,transform.localScale.z);
		} else{
			transform.localScale=new Vector3(1,transform.localScale.y,transform.localScale.z);
		}
	}
	
	IEnumerator ZmianaPredkosci(){
		while(true){
			zatrzymane=false;
			yield return new WaitForSeconds(1);
		}
	}
	
	void OnTriggerStay(Collider other){
		if(other.gameObject.tag=="Player" && KontrolaGracza.niesmiertelnosc==false){
			KontrolaGracza.niesmiertelnosc=true;
			StartCoroutine(Niesmiertelnosc());
			
			KontrolaGracza.pasekZdrowia-=1;
		}
		
		if(other.tag=="Untagged"){
			Destroy(other.gameObject);
			
			PanelGry.iloscObiektow--;
		}
	}
	
	IEnumerator Niesmiertelnosc(){
		yield return new WaitForSeconds(2);
		
		KontrolaGracza.niesmiertelnosc=false;	
	}
}
