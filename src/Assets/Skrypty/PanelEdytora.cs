/*
 * Shows and upgrades the player's stored stats and abilities. Start reads each value from
 * PlayerPrefs, turns it into a level shown as level/max, unlocks each ability once NajwyzszyPoziom
 * reaches its threshold and reveals a Max marker at the top level. A click raises by one step
 * every stat whose Ramka frame is visible, saves it and loads a scene derived from
 * NajwyzszyPoziom.
 */
using UnityEngine;
public class PanelEdytora : MonoBehaviour {
	public GUIText plujka;
	public GUIText szal;
	public GUIText trucizna;
	public GUIText blyskawica;
	public GUIText hp;
	public GUIText hpR;
	public GUIText kolce;
	public GUIText obracanie;
	public GUIText mSpeed;
	public GUIText stomach;
	float dodawanie;
	void Start () {
		// Health grows by 0.25 per level, so times 4 gives the level: a stored 2.0 shows 8/8.
		hp.text = PlayerPrefs.GetFloat("PasekZdrowia")*4 + "/8";
		// Regeneration falls by 2 per level from 30: a stored 10 gives (10-30)*-0.5 = 10, shown as
		// 10/10.
		hpR.text = (((PlayerPrefs.GetInt("RegeneracjaZdrowia")-30)*-0.5f)) + "/10";
		// Kolce grows by 0.1 per level; rounding hides the small error that repeated float
		// additions of 0.1 can leave.
		kolce.text = Mathf.Round(PlayerPrefs.GetFloat("Kolce")*10) + "/8";
		// Turning speed starts at 1 and grows 0.2 per level, so 3.4 gives (3.4-1)*5 = 12/12.
		obracanie.text = (PlayerPrefs.GetFloat("PredkoscObracania")-1)*5 + "/12";
		// Top speed starts at 2 with 0.2 per level: 5.2 gives 16/16.
		mSpeed.text = (PlayerPrefs.GetFloat("PredkoscMaksymalna")-2)*5 + "/16";
		// Integer division: hunger starts at 60 with 10 per level, so 220 gives 16.
		stomach.text = ((PlayerPrefs.GetInt("PasekGlodu")-60)/10) + "/16";
		// Locked texts come first; the checks below replace them once the highest level reached is
		// high enough.
		plujka.text = "Unlock at level 5";
		szal.text = "Unlock at level 7";
		trucizna.text = "Unlock at level 10";
		blyskawica.text = "Unlock at level 14";
		
		
		if(PlayerPrefs.GetInt("NajwyzszyPoziom") >= 5){
		GameObject.Find("Plujka/Blokada").renderer.enabled = false;
		plujka.text = PlayerPrefs.GetInt("Plujka") + "/3";
		}
		if(PlayerPrefs.GetInt("NajwyzszyPoziom") >= 7){
		GameObject.Find("SzalBersekera/Blokada").renderer.enabled = false;
		szal.text = PlayerPrefs.GetInt("SzalBersekera") + "/4";
		}
		if(PlayerPrefs.GetInt("NajwyzszyPoziom") >= 10){
		GameObject.Find("Trucizna/Blokada").renderer.enabled = false;
		trucizna.text = PlayerPrefs.GetInt("Trucizna") + "/5";
		}
		if(PlayerPrefs.GetInt("NajwyzszyPoziom") >= 14){
		GameObject.Find("Blyskawica/Blokada").renderer.enabled = false;
		blyskawica.text = PlayerPrefs.GetInt("Blyskawica") + "/6";
		}
		
		// Each check repeats the matching level formula above and shows the Max marker at the top
		// level.
		if(((PlayerPrefs.GetInt("PasekGlodu")-60)/10) >= 16)
		GameObject.Find("Ikony/Brzuch/Max").renderer.enabled = true;
		if(Mathf.Round((PlayerPrefs.GetFloat("PredkoscMaksymalna")-2)*5) >= 16)
		GameObject.Find("Ikony/Predkosc/Max").renderer.enabled = true;
		if(((PlayerPrefs.GetFloat("PredkoscObracania")-1)*5) >= 12)
		GameObject.Find("Ikony/Obracanie/Max").renderer.enabled = true;
		if(((PlayerPrefs.GetInt("RegeneracjaZdrowia")-30)*-0.5f) >= 10)
		GameObject.Find("Ikony/Regeneracja Zdrowia/Max").renderer.enabled = true;
		if(((PlayerPrefs.GetFloat("PasekZdrowia")*4)) >= 8)
		GameObject.Find("Ikony/Maksymalne Zdrowie/Max").renderer.enabled = true;
		if(((PlayerPrefs.GetFloat("Kolce")*10)) >= 8)
		GameObject.Find("Ikony/Kolce/Max").renderer.enabled = true;
		if(PlayerPrefs.GetInt("Plujka") >= 3)
		GameObject.Find("Plujka/Max").renderer.enabled = true;
		if(PlayerPrefs.GetInt("SzalBersekera") >= 4)
		GameObject.Find("SzalBersekera/Max").renderer.enabled = true;
		if(PlayerPrefs.GetInt("Trucizna") >= 5)
		GameObject.Find("Trucizna/Max").renderer.enabled = true;
		if(PlayerPrefs.GetInt("Blyskawica") >= 6)
		GameObject.Find("Blyskawica/Max").renderer.enabled = true;
		
	}
	
	void Update () {
		
	}
	
		/// <summary>
		/// Several frames can be visible at once; each matching stat is raised, and dodawanie ends
		/// up holding the last value computed.
		/// </summary>
		void OnMouseDown(){
			if(GameObject.Find("Ikony/Brzuch/Ramka").renderer.enabled){
			dodawanie = PlayerPrefs.GetInt("PasekGlodu") + 10;
			PlayerPrefs.SetInt("PasekGlodu",(int)dodawanie);
			}
			if(GameObject.Find("Ikony/Predkosc/Ramka").renderer.enabled){
			dodawanie = PlayerPrefs.GetFloat("PredkoscMaksymalna") + 0.2f;
			PlayerPrefs.SetFloat("PredkoscMaksymalna",dodawanie);
			}
			if(GameObject.Find("Ikony/Obracanie/Ramka").renderer.enabled){
			dodawanie = PlayerPrefs.GetFloat("PredkoscObracania") + 0.2f;
			PlayerPrefs.SetFloat("PredkoscObracania",dodawanie);
			}
			if(GameObject.Find("Ikony/Maksymalne Zdrowie/Ramka").renderer.enabled){
			dodawanie = PlayerPrefs.GetFloat("PasekZdrowia") + 0.25f;
			PlayerPrefs.SetFloat("PasekZdrowia",dodawanie);
			}
			if(GameObject.Find("Ikony/Regeneracja Zdrowia/Ramka").renderer.enabled){
			// Lower is better here, so each upgrade subtracts 2.
			dodawanie = PlayerPrefs.GetInt("RegeneracjaZdrowia") - 2;
			PlayerPrefs.SetInt("RegeneracjaZdrowia",(int)dodawanie);
			}
			if(GameObject.Find("Ikony/Kolce/Ramka").renderer.enabled){
			dodawanie = PlayerPrefs.GetFloat("Kolce") + 0.1f;
			PlayerPrefs.SetFloat("Kolce",dodawanie);
			}
			if(GameObject.Find("Plujka/Ramka").renderer.enabled){
			dodawanie = PlayerPrefs.GetInt("Plujka") + 1;
			PlayerPrefs.SetInt("Plujka",(int)dodawanie);
			}
			if(GameObject.Find("SzalBersekera/Ramka").renderer.enabled){
			dodawanie = PlayerPrefs.GetInt("SzalBersekera") + 1;
			PlayerPrefs.SetInt("SzalBersekera",(int)dodawanie);
			}
			if(GameObject.Find("Trucizna/Ramka").renderer.enabled){
			dodawanie = PlayerPrefs.GetInt("Trucizna") + 1;
			PlayerPrefs.SetInt("Trucizna",(int)dodawanie);
			}
			if(GameObject.Find("Blyskawica/Ramka").renderer.enabled){
			dodawanie = PlayerPrefs.GetInt("Blyskawica") + 1;
			PlayerPrefs.SetInt("Blyskawica",(int)dodawanie);
			}
				
			// dodawanie is a field not reset here, so this sees the value from this or an earlier
			// click; with NajwyzszyPoziom 5 it loads scene index 9.
			if(dodawanie != 0)
			Application.LoadLevel(PlayerPrefs.GetInt("NajwyzszyPoziom")+4);
			
		}
		
}
