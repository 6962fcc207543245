/*
 * Restores normal time, stores 51 as the highest level, then loads "Menu" four seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KoniecGry : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
       
        Time.timeScale = 1;
        PlayerPrefs.SetInt("NajwyzszyPoziom", 51);
	    StartCoroutine(Tyle());
	}


    public virtual IEnumerator Tyle()
    {
        yield return new WaitForSeconds(4);
        Application.LoadLevel("Menu");
    }

}
