/*
 * Handles a click on an upgrade icon: if the icon's number is unlocked and below its stored cap,
 * it hides every selection frame and shows only the one matching liczba. Unlock and cap checks
 * only read PlayerPrefs; nothing is written here.
 */
using UnityEngine;

public class Ulepszenia : MonoBehaviour {

	public int liczba;

	public void Start () {
	
	}

	public void Update () {
	
	}

	public void OnMouseDown(){

		// Numbers 6 to 9 stay unselectable until NajwyzszyPoziom exceeds 4, 6, 9 and 13
		// respectively.
		if((liczba==6)&&(PlayerPrefs.GetInt("NajwyzszyPoziom")<=4))		return;
		if((liczba==7)&&(PlayerPrefs.GetInt("NajwyzszyPoziom")<=6))		return;	
		if((liczba==8)&&(PlayerPrefs.GetInt("NajwyzszyPoziom")<=9))		return;
		if((liczba==9)&&(PlayerPrefs.GetInt("NajwyzszyPoziom")<=13))		return;

		// Each cap turns a stored value into a step count; for example, PredkoscMaksymalna 5.2
		// gives (5.2-2)*5 = 16, so number 1 is refused. Integer division applies here, so
		// PasekGlodu 225 gives 165/10 = 16 as well.
		if((liczba==0)&&((PlayerPrefs.GetInt("PasekGlodu")-60)/10)>=16)				return;
		if ((liczba==1)&&Mathf.Round((PlayerPrefs.GetFloat("PredkoscMaksymalna")-2)*5)>=16) 	return;
		if ((liczba==2)&&((PlayerPrefs.GetFloat("PredkoscObracania")-1)*5)>=12) 	return;
		// This stat counts down: RegeneracjaZdrowia 10 gives (10-30)*-0.5 = 10, which reaches the
		// cap.
		if ((liczba==4)&&((PlayerPrefs.GetInt("RegeneracjaZdrowia")-30)*-0.5f)>=10)	return;
		if ((liczba==3)&&((PlayerPrefs.GetFloat("PasekZdrowia"))*4)>=8)				return;
		if ((liczba==5)&&((PlayerPrefs.GetFloat("Kolce"))*10)>=8)					return;
		if ((liczba==6)&&((PlayerPrefs.GetInt("Plujka"))>=3))						return;
		if ((liczba==7)&&((PlayerPrefs.GetInt("SzalBersekera"))>=4))				return;
		if ((liczba==8)&&((PlayerPrefs.GetInt("Trucizna"))>=5))						return;
		if ((liczba==9)&&((PlayerPrefs.GetInt("Blyskawica"))>=6))					return;

		// Clearing all frames first keeps at most one highlighted; a liczba outside 0-9 passes
		// every check and only clears them.
		GameObject.Find ("Ikony/Brzuch/Ramka").renderer.enabled = false;
		GameObject.Find ("Ikony/Predkosc/Ramka").renderer.enabled = false;
		GameObject.Find ("Ikony/Obracanie/Ramka").renderer.enabled = false;
		GameObject.Find ("Ikony/Maksymalne Zdrowie/Ramka").renderer.enabled = false;
		GameObject.Find ("Ikony/Regeneracja Zdrowia/Ramka").renderer.enabled = false;
		GameObject.Find ("Ikony/Kolce/Ramka").renderer.enabled = false;
		GameObject.Find ("Plujka/Ramka").renderer.enabled = false;
		GameObject.Find ("SzalBersekera/Ramka").renderer.enabled = false;
		GameObject.Find ("Trucizna/Ramka").renderer.enabled = false;
		GameObject.Find ("Blyskawica/Ramka").renderer.enabled = false;

		if(liczba==0)	GameObject.Find ("Ikony/Brzuch/Ramka").renderer.enabled = true;
		if(liczba==1)	GameObject.Find ("Ikony/Predkosc/Ramka").renderer.enabled = true;
		if(liczba==2)	GameObject.Find ("Ikony/Obracanie/Ramka").renderer.enabled = true;
		if(liczba==3)	GameObject.Find ("Ikony/Maksymalne Zdrowie/Ramka").renderer.enabled = true;
		if(liczba==4)	GameObject.Find ("Ikony/Regeneracja Zdrowia/Ramka").renderer.enabled = true;
		if(liczba==5)	GameObject.Find ("Ikony/Kolce/Ramka").renderer.enabled = true;
		if(liczba==6)	GameObject.Find ("Plujka/Ramka").renderer.enabled = true;
		if(liczba==7)	GameObject.Find ("SzalBersekera/Ramka").renderer.enabled = true;
		if(liczba==8)	GameObject.Find ("Trucizna/Ramka").renderer.enabled = true;
		if(liczba==9)	GameObject.Find ("Blyskawica/Ramka").renderer.enabled = true;
	}
}
