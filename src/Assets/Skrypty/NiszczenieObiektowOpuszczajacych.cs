/*
 * Destroys anything that hits or enters this boundary, except Player and Finish objects, lowering
 * the shared object count each time.
 */
using UnityEngine;

public class NiszczenieObiektowOpuszczajacych : MonoBehaviour
{
	void OnCollisionEnter(Collision other){
		if(other.gameObject.tag != "Player" && other.gameObject.tag != "Finish"){
			Destroy(other.gameObject);
			PanelGry.iloscObiektow--;
		}
	}
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag != "Player" && other.gameObject.tag != "Finish"){
			Destroy(other.gameObject);
			PanelGry.iloscObiektow--;
		}
	}
}
