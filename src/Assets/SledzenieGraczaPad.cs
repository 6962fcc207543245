/*
 * Each physics step places this object at Gracz's x,y plus offsets x,y, keeping its own z.
 */
using UnityEngine;

public class SledzenieGraczaPad : MonoBehaviour {
	public Transform gracz;
	public float x;
	public float y;

	public void Start () {
		gracz=GameObject.Find ("Gracz").transform;
	
	}
	
	public void FixedUpdate () {
		if(gracz)	transform.position = new Vector3 (gracz.position.x+x,gracz.position.y+y, transform.position.z);
	}
}
