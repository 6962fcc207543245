using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class PanelGry : MonoBehaviour
{
    public int poziom; //Zmienna przechowująca numer aktualnego poziomu;
    public int minimalna; //Przechowuje minimalną wartość wylosowaną przy tworzeniu obiektu;
    public int maksymalna; //Przechowuje maksymalną wartość wylosowaną przy tworzeniu obiektu;
    private GameObject gracz; //Zmienna przechowywuje informacje o graczu;
    public GameObject ujemne; //Zmienne przechowywyjące informacje o obiektach, jakie losowo mogą być tworzone;
    public GameObject nigdy;
    public GameObject rzadko;
    public GameObject czasami;
    public GameObject czesto;
    public GameObject zawsze;
    public GameObject dodatnie;
    public GameObject koniecGry;
    public GameObject powrotDoMenu;
    public GameObject ponowProbe;
    public GameObject wygrales;
    public GameObject stanCzasu;
    public GameObject plujka;
    [NonSerialized] public static int iloscObiektow; //Zmienna statyczna przechowuje wylosowaną ilość obiektów, które pojawiły się na planszy;
    [NonSerialized] public static bool gameOver; //Zmienna przechowuje wiadomość, że gracz przegrał;
    public float pasekCzasu; //Zmienna przechowuje ilość czasu koniecznego do ukonczenia poziomu
    [NonSerialized]
    public static bool pauza; //Zmienna przechowuje wiadomość, że gra jest zatrzymana;
    private int pozycja;
    private bool koniec;
    private bool wygralos;
    private bool ukonczyles;

    public virtual void Start() {
        // Every later check for 50 reads back this value, so a poziom of 50 switches the scene
        // into the mode without time and hunger bars.
        PlayerPrefs.SetInt("NajwyzszyPoziom", poziom); //Ustawienie najwyższego poziomu;
        gracz = GameObject.Find("Gracz"); //Ustawienie gracza;
        iloscObiektow = 0; //Ilość obiektów zostaje wyzerowana;
        pauza = false; //Zainicjowanie pauzy jako nieaktywnej;
        // timeScale is not reset by a scene load, and LevelWon and pause leave it at 0.
        Time.timeScale = 1; //Przywrócenie normalnego upływu czasu gry;
        StartCoroutine(TworzenieObiektow()); //Uruchomienie tworzenia przedmiotów;
        if (PlayerPrefs.GetInt("NajwyzszyPoziom") == 50) Destroy(GameObject.Find("PasekCzasu").gameObject); //Jeżeli gra jest w trybie niezniszczalnym to pasek czasu zostaje usunięty;
        else StartCoroutine(PasekCzasu()); //W innym przypadku w grze uruchamiany jest czas odmierzający ile czasu pozostało do ukończenia poziomu;
        if (PlayerPrefs.GetInt("NajwyzszyPoziom") == 50) //Jeżeli gra jest w trybie niezniszczalnym to paski głodu są usuwane;
        {
            Destroy(GameObject.Find("PasekGloduMieso").gameObject);
            Destroy(GameObject.Find("PasekGloduRoslina").gameObject);
        }
        pozycja = 0; //Pozycja wyzerowana - Zmienna służy do tworzenia obiektów na polach brzegowych;
        gameOver = false; //Ustawienie flagi Game Over jako nieaktywna;
        koniec = false; //Ustawienie flagi końca jako nieaktywnej;
        Instantiate(Resources.Load("Reklama", typeof(GameObject)));
    }

    public virtual void Update()
    {
            // koniec makes GameOver run once. GameOver destroys gracz, and without koniec the
            // second check would then call it again every frame.
            if (gameOver && !koniec)
            {
                koniec = true;
                GameOver();
            }
            // A destroyed player compares false here, so losing the player ends the game even if
            // gameOver was never set.
            if (!gracz && !koniec)
            {
                koniec = true;
                GameOver();
            }

        // ukonczyles blocks the pause menu once the level is won or lost.
        if ((Input.GetKeyDown(KeyCode.Escape)) && (!ukonczyles))
        {
            if (pauza)
            {
                pauza = false;
                // Instantiate names copies "<name>(Clone)", and these names must match the prefabs
                // spawned below.
                Destroy(GameObject.Find("PowrotDoMenu(Clone)"));
                Destroy(GameObject.Find("PonowProbe(Clone)"));
                Pauza();
            }
            else
            {
                pauza = true;
                Instantiate(powrotDoMenu, new Vector3(GameObject.Find("Main Camera").rigidbody.position.x + 2, GameObject.Find("Main Camera").rigidbody.position.y - 2, -2), Quaternion.identity);
                Instantiate(ponowProbe, new Vector3(GameObject.Find("Main Camera").rigidbody.position.x - 2, GameObject.Find("Main Camera").rigidbody.position.y - 2, -2), Quaternion.identity);
                Pauza();
            }
        }

        //Jeżeli gra jest w trybie niezniszczalnym i rozmiar gracza jest równy 5,5, tedy gracz ukończył grę - Odpala się metoda zarazWygrasz;
        if ((PlayerPrefs.GetInt("NajwyzszyPoziom") == 50) && gracz) if ((gracz.transform.localScale.x >= 5.5f) && (!wygralos)) { wygralos = true; StartCoroutine_Auto(ZarazWygrasz()); }
    }

    public IEnumerator ZarazWygrasz()
    {
        // WaitForSeconds uses scaled time, so a pause in these five seconds delays the win.
        yield return new WaitForSeconds(5); LevelWon();
    }

    public void Pauza()
    {
        // pauza is toggled before this call, so the new state is read.
        if (!pauza) Time.timeScale = 1; //Jeżeli gra nie jest zatrzymana to timeScale ma wartość 1;
        else Time.timeScale = 0; //W innym przypadku gra zostaje zatrzymana - Wartość 0;
    }

    public IEnumerator TworzenieObiektow()
    {
            //Określenie czasu pomiędzy wykonaniem metody - Opóźnienie będzie zmniejszane po wzroście ilości obiektów na mapie - Motyw dalszego wzrostu gry;
            while (true)
            {
                GameObject obiekt = null; //Wstępne przypisanie obiektowi wartości null;
                // Random.Range with ints never returns the upper bound, so maksymalna itself is
                // never drawn. With minimalna 0 and maksymalna 17 the draw is 0..16, and the
                // buckets below hold 1, 1, 2, 3, 4, 5 and 1 values, so zawsze is the most likely
                // pick.
                int losowanie = UnityEngine.Random.Range(minimalna, maksymalna); //Metoda Random klasy UnityEngine losuje liczbę z określonego przedziału;

            //Określenie szans tworzenia obiektów;
            if (losowanie <= 0) obiekt = ujemne;

            if (losowanie == 1) obiekt = nigdy;

            if ((losowanie >= 2) && (losowanie <= 3)) obiekt = rzadko;

            if ((losowanie >= 4) && (losowanie <= 6)) obiekt = czasami;

            if ((losowanie >= 7) && (losowanie <= 10)) obiekt = czesto;

            if ((losowanie >= 11) && (losowanie <= 15)) obiekt = zawsze;

            if (losowanie >= 16) obiekt = dodatnie;

            //Rotacja i pozycja wyrzucanego przedmiotu zostaje odpowiednio określna na podstawie losowanych współrzędnych i numeru krawędzi;
            pozycja++;

            Vector2 miejscePojawienia;

            if (pozycja == 1) {
                // x is offset by -9..8 from the player because the upper bound is excluded.
                miejscePojawienia = new Vector2 (UnityEngine.Random.Range (-9, 9) + gracz.transform.position.x, 6 + gracz.transform.position.y);
                Instantiate (obiekt, miejscePojawienia, Quaternion.Euler (0, 0, 180));
            }

            if (pozycja == 2) {
                // y is offset by -6..5.
                miejscePojawienia = new Vector2 (9 + gracz.transform.position.x, UnityEngine.Random.Range (-6, 6) + gracz.transform.position.y);
                Instantiate (obiekt, miejscePojawienia, Quaternion.Euler (0, 0, 90));
            }

            if (pozycja == 3) {
                miejscePojawienia = new Vector2 (UnityEngine.Random.Range (-9, 9) + gracz.transform.position.x, -6 + gracz.transform.position.y);
                Instantiate (obiekt, miejscePojawienia, Quaternion.Euler (0, 0, 0));
            }

            if (pozycja == 4) {
                miejscePojawienia = new Vector2 (-9 + gracz.transform.position.x, UnityEngine.Random.Range (-6, 6) + gracz.transform.position.y);
                Instantiate (obiekt, miejscePojawienia, Quaternion.Euler (0, 0, 270));
            }
                
            // pozycja cycles 1..4, so spawns go round the edges in order: top, right, bottom,
            // left, then top again.
            if (pozycja == 4) pozycja = 0;

                iloscObiektow++; //Ilość obiektów na mapie zwiększa się - Wpływa na zachowanie gry;

            // These are the delays after each spawn. Spawns 1..30 wait 0.15 s, 31..60 wait 0.25 s,
            // and later ones 0.5 s. iloscObiektow is reset only in Start.
            if (iloscObiektow <= 30) yield return new WaitForSeconds(0.15f);

            if ((iloscObiektow > 30) && (iloscObiektow <= 60)) yield return new WaitForSeconds(0.25f);

            if (iloscObiektow > 60) yield return new WaitForSeconds(0.5f);
            }
        
    }

    public void GameOver()
    {

        //Przypisanie potrzebnych obiektów odpowiadającym im przyciskom;
        Instantiate(koniecGry, new Vector3(GameObject.Find("Main Camera").rigidbody.position.x,  GameObject.Find("Main Camera").rigidbody.position.y + 1, -2), Quaternion.identity);
        Instantiate(ponowProbe, new Vector3(GameObject.Find("Main Camera").rigidbody.position.x - 2, GameObject.Find("Main Camera").rigidbody.position.y - 2, -2), Quaternion.identity);
        Instantiate(powrotDoMenu, new Vector3(GameObject.Find("Main Camera").rigidbody.position.x + 2, GameObject.Find("Main Camera").rigidbody.position.y - 2, -2), Quaternion.identity);

        //Usunięcie elementów interfejsu rozgrywki;
            if (PlayerPrefs.GetInt("Plujka") != 3) Destroy(plujka);
            // In mode 50 these bars were already destroyed in Start. Find would return null and
            // .gameObject would throw, so they are skipped.
            if (PlayerPrefs.GetInt("NajwyzszyPoziom") != 50) Destroy(GameObject.Find("PasekCzasu").gameObject);
            Destroy(GameObject.Find("PasekZdrowia").gameObject);
            if ((PlayerPrefs.GetInt("Zywienie") == 0) && (PlayerPrefs.GetInt("NajwyzszyPoziom") != 50)) Destroy(GameObject.Find("PasekGloduMieso").gameObject); //Sprawdzenie typu zasobu spożywczego i usunięcie odpowiedniego paska;
            if ((PlayerPrefs.GetInt("Zywienie") == 1) && (PlayerPrefs.GetInt("NajwyzszyPoziom") != 50)) Destroy(GameObject.Find("PasekGloduRoslina").gameObject);
            Destroy(GameObject.Find("Pad").gameObject);
            if (PlayerPrefs.GetInt("Blyskawica") == 6) Destroy(GameObject.Find("Blysk").gameObject);
            if (PlayerPrefs.GetInt("Trucizna") == 5) Destroy(GameObject.Find("Trucizna").gameObject);
            if (PlayerPrefs.GetInt("SzalBersekera") == 4) Destroy(GameObject.Find("SzalBersekera").gameObject);
            ukonczyles = true; //Flaga ukończenia - Naciśnięcie Escape nie wywoła już nowych okienek;
            // This also stops ZarazWygrasz and PasekCzasu, so a level cannot be won after it was
            // lost.
            StopAllCoroutines(); //Zatrzymanie tworzenia obiektów i odliczania czasu;
            Destroy(gracz);
    }

    public void LevelWon() {
        //Stworzenie okna zwycięstwa lub załadowanie sceny końcowej (W zależności od trybu gry) - Akcja wykonywana po ukończeniu poziomu;
        if (PlayerPrefs.GetInt("NajwyzszyPoziom") != 50) Instantiate(wygrales, new Vector3(gracz.rigidbody.position.x, gracz.rigidbody.position.y, -0.5f), Quaternion.identity);
        else Application.LoadLevel("Koniec");
        if (PlayerPrefs.GetInt("NajwyzszyPoziom") != 50) Destroy(GameObject.Find("PasekCzasu").gameObject);
        Destroy(GameObject.Find("PasekZdrowia").gameObject);
        if ((PlayerPrefs.GetInt("Zywienie") == 0) && (PlayerPrefs.GetInt("NajwyzszyPoziom") != 50)) Destroy(GameObject.Find("PasekGloduMieso").gameObject);
        if ((PlayerPrefs.GetInt("Zywienie") == 1) && (PlayerPrefs.GetInt("NajwyzszyPoziom") != 50))Destroy(GameObject.Find("PasekGloduRoslina").gameObject);
        Destroy(GameObject.Find("Pad").gameObject);
        if (PlayerPrefs.GetInt("Blyskawica") == 6) Destroy(GameObject.Find("Blysk").gameObject);
        if (PlayerPrefs.GetInt("Trucizna") == 5) Destroy(GameObject.Find("Trucizna").gameObject);
        if (PlayerPrefs.GetInt("SzalBersekera") == 4) Destroy(GameObject.Find("SzalBersekera").gameObject);
        if (PlayerPrefs.GetInt("Plujka") != 3) Destroy(plujka);
        // Start sets timeScale back to 1 when the scene is loaded again.
        Time.timeScale = 0;
        ukonczyles = true;
    }

    public IEnumerator PasekCzasu()
    {
        while (true)
        {
            pasekCzasu -= 0.1f;
            float staryPasek = stanCzasu.transform.localScale.x;
            Vector3 skala = stanCzasu.transform.localScale;
            skala.x = 0.01f * pasekCzasu;
            stanCzasu.transform.localScale = skala;
            Vector3 polozenie = stanCzasu.transform.position;
            // The bar is moved right by 0.51 of the width it lost, so it shrinks from the left.
            // With pasekCzasu going from 60 to 59.9, the width goes from 0.6 to 0.599 and x grows
            // by about 0.0005.
            polozenie.x = stanCzasu.transform.position.x - (stanCzasu.transform.localScale.x - staryPasek) * 0.51f;
            stanCzasu.transform.position = polozenie;
            // Running out of time counts as a win here. LevelWon sets timeScale to 0, so the
            // WaitForSeconds below never finishes and LevelWon is not called again.
            if (pasekCzasu <= 0) LevelWon();
            yield return new WaitForSeconds(0.1f);
        }
    }
}
