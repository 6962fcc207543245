/*
 * Swings the object about z: a coroutine moves the target angle between -10 and +10 times rodzaj
 * (0.2 s, 0.4 s, 0.2 s per cycle), and Update slerps toward that target.
 */
using UnityEngine;
using System.Collections;

public class RuchPletwy : MonoBehaviour {
	
	float liczba;
	public float speed;
	public int rodzaj;

	// Use this for initialization
	void Start () {
		StartCoroutine(Poruszanie());
	}
	
	// Update is called once per frame
	void Update () {
		// With rodzaj 2, the targets are position.z minus 20 and plus 20 degrees.
		Quaternion target =Quaternion.Euler(0,0,transform.position.z+liczba);
		transform.rotation=Quaternion.Slerp(transform.rotation,target,Time.time*speed);
	}
	
	IEnumerator Poruszanie(){
		while(true){
			this.liczba =-10*rodzaj;
			yield return new WaitForSeconds(0.2f);
			this.liczba =10*rodzaj;
			yield return new WaitForSeconds(0.4f);
			this.liczba =-10*rodzaj;
			yield return new WaitForSeconds(0.2f);
		}
		
	}
}
