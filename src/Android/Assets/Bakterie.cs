/*
 * Swaps this object for one of three randomly chosen prefabs at the same position.
 */
using UnityEngine;

public class Bakterie : MonoBehaviour 
{
	public GameObject czerwona;
	public GameObject niebieska;
	public GameObject zielona;
	
	void Start () 
	{
		// The integer overload excludes the maximum, so x is 1, 2 or 3.
		int x = Random.Range(1,4);
		
		if(x == 1)
			Instantiate(czerwona, transform.position, Quaternion.identity);
			
			if(x == 2)
			Instantiate(niebieska, transform.position, Quaternion.identity);
		
			if(x == 3)
			Instantiate(zielona, transform.position, Quaternion.identity);
		
		Destroy(gameObject);
	}
}
