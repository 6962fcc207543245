/*
 * Shows the saved NajwyzszyPoziom as a level label and hides one of two buttons: Kontynuuj when
 * the value is 0 or 51, otherwise NowaGra.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	
	public GUIText level;
	public GUIText pytanie;

	/// <summary>
	/// Public so ZaczacNowaGreNie can run it again.
	/// </summary>
	public void Start () {
		level.text="Level: "+PlayerPrefs.GetInt("NajwyzszyPoziom");
		if(PlayerPrefs.GetInt("NajwyzszyPoziom") == 0 || PlayerPrefs.GetInt("NajwyzszyPoziom") == 51){
			
			GameObject.Find("Kontynuuj").renderer.enabled=false;
			GameObject.Find("Kontynuuj").collider.enabled=false;
			if(PlayerPrefs.GetInt("NajwyzszyPoziom") == 0)
				level.text=string.Empty;
			if(PlayerPrefs.GetInt("NajwyzszyPoziom") == 51)
				level.text="Completed!";			
		} else{
			GameObject.Find("NowaGra").renderer.enabled=false;
			GameObject.Find("NowaGra").collider.enabled=false;
			
		}
			

	}
}
