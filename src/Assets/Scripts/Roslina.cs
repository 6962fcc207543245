/*
 * A collectible plant piece whose kind is chosen by liczba (0 to 4). Start turns the saved
 * NajwyzszyPoziom into static unlock flags shared by every instance, and lowers premia for each
 * unlock. When a trigger enters an unlocked piece, the piece is destroyed and
 * PanelGry.iloscObiektow drops by one. If that collider is tagged Spozycie, premia also fills
 * KontrolaGracza.pasekZarcia and enlarges Gracz. Kind 2 moves along a fixed random heading.
 */
using UnityEngine;

public class Roslina : MonoBehaviour {
	
	int z;
	GameObject gracz;
	
	public static bool nasiono;
	public static bool listek;
	public static bool palka;
	public static bool rdzen;
	public float speed;
	public float premia;
	float wielkosc;
	public int liczba;

	// Use this for initialization
	void Start () {
		// The integer Random.Range excludes its upper bound, so the heading is 1 to 178 degrees.
		z = Random.Range(1,179);
		gracz=GameObject.Find("Gracz");
		
		wielkosc=1;
		
		// At level 12, nasiono and listek are set and premia drops by 10; rdzen unlocks without
		// lowering premia.
		if(PlayerPrefs.GetInt("NajwyzszyPoziom") >5){
			nasiono=true;
			premia-=5;
			if(PlayerPrefs.GetInt("NajwyzszyPoziom") >10){
				listek=true;
				premia-=5;
				if(PlayerPrefs.GetInt("NajwyzszyPoziom") >15){
					palka=true;
					premia-=5;
					if(PlayerPrefs.GetInt("NajwyzszyPoziom") > 20)
						rdzen=true;
				}
			}
		}
		
		if(premia<0)
			premia=0;
		if(PlayerPrefs.GetInt("NajwyzszyPoziom") > 6 && liczba ==2){
			// At level 10, a kind 2 piece shrinks by 0.2 in x and y.
			transform.localScale=new Vector3(transform.localScale.x-0.05f*(PlayerPrefs.GetInt("NajwyzszyPoziom")-6),transform.localScale.y-0.05f*(PlayerPrefs.GetInt("NajwyzszyPoziom")-6),transform.localScale.z);
		}


		if(liczba==0)
			Debug.Log(nasiono);
	}
	
	void FixedUpdate () {
		if(liczba==2){
			transform.rotation=Quaternion.Euler(0,0,z);
			rigidbody.velocity=transform.up*speed;
		}
	}
	
	void OnTriggerEnter(Collider other){
		if(liczba==0 && nasiono==true){
			Destroy(gameObject);
			PanelGry.iloscObiektow--;
			if(other.tag=="Spozycie"){
				// The bar is checked before premia is added, so it can end up above PasekGlodu by
				// up to one premia.
				if(KontrolaGracza.pasekZarcia<=PlayerPrefs.GetInt("PasekGlodu"))
					KontrolaGracza.pasekZarcia+=premia;
				if(gracz.transform.localScale.x<=2)
					gracz.transform.localScale=gracz.transform.localScale+ new Vector3(premia/600,premia/600,0);
			}
		}

		
		if(liczba==1 && listek==true){
			Destroy(gameObject);
			PanelGry.iloscObiektow--;
			if(other.tag=="Spozycie"){
				if(KontrolaGracza.pasekZarcia<=PlayerPrefs.GetInt("PasekGlodu"))
					KontrolaGracza.pasekZarcia+=premia;
				if(gracz.transform.localScale.x<=2)
					gracz.transform.localScale=gracz.transform.localScale+ new Vector3(premia/600,premia/600,0);
			}
		}

		
		if(liczba==2 && palka==true){
			Destroy(gameObject);
			PanelGry.iloscObiektow--;
			if(other.tag=="Spozycie"){
				if(KontrolaGracza.pasekZarcia<=PlayerPrefs.GetInt("PasekGlodu"))
					KontrolaGracza.pasekZarcia+=premia;
				if(gracz.transform.localScale.x<=2)
					gracz.transform.localScale=gracz.transform.localScale+ new Vector3(premia/600,premia/600,0);
			}
		}
		
		if(liczba==3 && rdzen==true){
			Destroy(gameObject);
			PanelGry.iloscObiektow--;
			if(other.tag=="Spozycie"){
				if(KontrolaGracza.pasekZarcia<=PlayerPrefs.GetInt("PasekGlodu"))
					KontrolaGracza.pasekZarcia+=premia;
				if(gracz.transform.localScale.x<=2)
					gracz.transform.localScale=gracz.transform.localScale+ new Vector3(premia/600,premia/600,0);
			}
		}
		
		if(liczba==4 && palka==true){
			// Kind 4 destroys its parent object, not only itself.
			Destroy(transform.parent.gameObject);
			PanelGry.iloscObiektow--;
			if(other.tag=="Spozycie"){
				if(KontrolaGracza.pasekZarcia<=PlayerPrefs.GetInt("PasekGlodu"))
					KontrolaGracza.pasekZarcia+=premia;
				if(gracz.transform.localScale.x<=2)
					gracz.transform.localScale=gracz.transform.localScale+ new Vector3(premia/600,premia/600,0);
			}
		}
	}
}
