/*
 * Plays the attached audio when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class DzwiekZarcia : MonoBehaviour 
{
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
			audio.Play();
	}
}
