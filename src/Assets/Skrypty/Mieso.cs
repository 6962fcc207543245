/*
 * Moves a food item slowly along its local up axis. A Pozarcie-tagged trigger feeds the player and
 * grows the Gracz object, while a Wrog-tagged one just removes the item.
 */
using UnityEngine;
 
public class Mieso : MonoBehaviour
{
	float speed;
	GameObject gracz;
	public float premia;
	void Start () {
		speed = 0.5f;
		gracz = GameObject.Find("Gracz");
	}
	void Update () {
		rigidbody.velocity = transform.up * speed;
	}
	
	void OnTriggerEnter(Collider other){
	
	
		if(other.tag == "Bariera"){
			return;
		}
		if(other.tag == "Pozarcie"){
			// Food is added whenever the bar is at or below the PasekGlodu preference, so one item
			// can push it past that value by up to premia.
			if(KontrolaGracza.pasekZarcia <= PlayerPrefs.GetInt("PasekGlodu")){
			KontrolaGracza.pasekZarcia += premia;
			}
			if(gracz.transform.localScale.x <= 1.5f || PlayerPrefs.GetInt("NajwyzszyPoziom") == 50){
				// Each item adds premia/500 to x and y; for example, premia 10 adds 0.02.
				gracz.transform.localScale = gracz.transform.localScale + new Vector3(premia/500,premia/500,0);
			}
			Destroy(gameObject);
			PanelGry.iloscObiektow--;
		}
		if(other.tag == "Wrog"){
			Destroy(gameObject);
			PanelGry.iloscObiektow--;
		}
	}
}
