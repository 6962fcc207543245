using System;
using UnityEngine;

[Serializable]
public class PoczatkoweUstawienia : MonoBehaviour
{

    public virtual void Start()
    {
        //Stworzenie wszystkich kluczy w PlayerPrefs - Będą one przekazywany do innych klas i tam kontrolowane;
        PlayerPrefs.SetFloat("PredkoscObracania", 1f);
        PlayerPrefs.SetFloat("PasekZdrowia", 0);
        PlayerPrefs.SetInt("PasekGlodu", 60);
        PlayerPrefs.SetFloat("PredkoscMaksymalna", 2);
        PlayerPrefs.SetInt("RegeneracjaZdrowia", 30);
        PlayerPrefs.SetFloat("Kolce", 0);
        PlayerPrefs.SetInt("Plujka", 0);
        PlayerPrefs.SetInt("SzalBersekera", 0);
        PlayerPrefs.SetInt("Trucizna", 0);
        PlayerPrefs.SetInt("Blyskawica", 0);
        PlayerPrefs.SetInt("Zywienie", 0);
        PlayerPrefs.SetInt("NajwyzszyPoziom", 1);
    }

    public virtual void OnMouseDown()
    {
        //Metoda tworzona w celu uruchamiania gry po wstępnej konfiguracji;
        Application.LoadLevel("1");
    }
}
