/*
 * Fixes the main camera's aspect at 16:9, and each physics step moves this rigidbody to Gracz's x
 * and y while keeping its own z.
 */
using UnityEngine;

public class ŚledzenieGracza : MonoBehaviour {
	
	public Transform gracz;

	public void Start () {
		gracz=GameObject.Find ("Gracz").transform;
		Camera.main.aspect = 1.7777778f;
	}
	public void FixedUpdate () {
		if(gracz)	rigidbody.position = new Vector3 (gracz.position.x,gracz.position.y, transform.position.z);
	}
}
