/*
 * Direction pad button: a first-touch ray hitting it ramps up player speed and sets the turn and
 * move flags, and pausing disables it.
 */
using UnityEngine;

public class PrzyciskiPad : MonoBehaviour {
	
	GameObject gracz;
	public int obrot;
	public static int mnoznik=1;

	// Use this for initialization
	void Start () {
		gracz=GameObject.Find("Gracz");
		mnoznik=1;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.touchCount > 0){
			Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			
			RaycastHit hit = new RaycastHit();
			
			if(Physics.Raycast(ray, out hit)){
				if(hit.collider.gameObject == gameObject){
					// Adds 10% of the stored maximum times mnoznik only while speed/mnoznik is at
					// most max minus 0.1; with max 5 and mnoznik 1, speed 4.8 becomes 5.3, while
					// 4.95 gets nothing.
					if(!(PlayerPrefs.GetFloat("PredkoscMaksymalna")-0.1f<KontrolaGracza.speed/mnoznik))
						KontrolaGracza.speed+=PlayerPrefs.GetFloat("PredkoscMaksymalna")*0.1f*mnoznik;
					KontrolaGracza.obracanie=obrot;
					KontrolaGracza.ruch=true;
				}
			}
			
		}
		// Buttons at multiples of 90 also hide their sprite on pause; the others only lose their
		// collider.
		if(obrot%90==0){			
			if(PanelGry.pauza){
				renderer.enabled=false;
				collider.enabled=false;
			}
			else{
				renderer.enabled=true;
				collider.enabled=true;
			}
		} else{
			if(PanelGry.pauza){
				collider.enabled=false;
			}
			else{
				collider.enabled=true;
			}
		}
		
	}
}
