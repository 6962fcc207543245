/*
 * Runs a timed power that a touch switches on. A touch whose ray hits this object while it is not
 * active plays its sound and starts two coroutines in the same frame. One boosts the player's
 * stats for 6 seconds. The other flashes children of Gracz/SzalBersekera and then holds a 30
 * second cooldown. The spr flag is the shared state: Animacja sets it first and clears it only
 * after the cooldown. Update hides this object and the SzalBersekera icon whenever spr is set or
 * PanelGry.pauza is true.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Plomienie : MonoBehaviour
{
    private KontrolaGracza kontrolaGracza; //Zmienna przechowuje informacje o skrypcie kontroli gracza;
    private bool spr; //Zmienna służy do wiadomości, czy przedmiot jest uaktywniony;

    public virtual void Start()
    {
        // The scene must contain an object named Gracz. Its KontrolaGracza component is cached
        // here for Statystyki to use.
        kontrolaGracza = (KontrolaGracza)GameObject.Find("Gracz").GetComponent(typeof(KontrolaGracza)); //Załadowanie skryptów;;
    }

    public virtual void Update()
    {

        if (Input.touchCount > 0)//Jeżeli zachodzi dotyk ekranu, wypuszczany jest promień sprawdzający, czy został dotknięty ten obiekt;
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
            // With two or more fingers down, the second touch replaces the first, so only one
            // touch is tested per frame.
            if (Input.touchCount > 1)
                ray = Camera.main.ScreenPointToRay(Input.GetTouch(1).position);
            RaycastHit hit = new RaycastHit();
            // Update runs every frame, so a held finger would hit again on later frames. The spr
            // check limits it to one activation until the cooldown ends, because Animacja sets spr
            // before its first yield, within this same call.
            if (Physics.Raycast(ray, out hit))
                if (hit.collider.gameObject == this.gameObject)
                    if (!spr)
                    {
                        this.audio.Play();
                        StartCoroutine(Animacja());
                        StartCoroutine(Statystyki());
                        // The SzalBersekera button is hidden and made untouchable here. It is only
                        // restored at the end of Animacja.
                        GameObject.Find("SzalBersekera/przycisk").collider.enabled = false;
                        GameObject.Find("SzalBersekera/przycisk").renderer.enabled = false;
                        GameObject.Find("SzalBersekera/ikonka").renderer.enabled = false;
                    }
        }
        if ((PanelGry.pauza == false) && (spr == false))//Sprawdzenie czy podniesienie przedmiotu jest możliwe (Nie na pauzie, nie aktywne);
        {
            this.renderer.enabled = true;
            this.collider.enabled = true;
            GameObject.Find("SzalBersekera/ikonka").renderer.enabled = true;
        }
        else
        {
            this.renderer.enabled = false;
            this.collider.enabled = false;
            GameObject.Find("SzalBersekera/ikonka").renderer.enabled = false;
        }
    }

    /// <summary>
    /// The boost and restore run on the same KontrolaGracza in that order. The 6 second wait runs
    /// alongside the flashing in Animacja, not after it.
    /// </summary>
    public IEnumerator Statystyki()
    {
        kontrolaGracza.UlepszenieStatystyk();
        yield return new WaitForSeconds(6);
        kontrolaGracza.PrzywrocenieStatystyk();
        //Po upłynięciu 6 sekund, zostają ustawione pierwotne statystyki gracza - Implementacja czasu działania przedmiotu;
    }
    /// <summary>
    /// Each of the 18 passes waits five times 0.05 s, so the flashing lasts about 4.5 s. With the
    /// 30 s wait after it, the item stays unavailable for about 34.5 s in all.
    /// </summary>
    public IEnumerator Animacja()
    {
        spr = true;
        GameObject.Find("Gracz/SzalBersekera/1").renderer.enabled = true;
        GameObject.Find("Gracz/SzalBersekera/1").collider.enabled = true;
        // Each pass switches the renderers of children 3, 5, 7, 9 and 10 in a fixed order. It
        // leaves 9 shown at its end, so the next pass hides it first.
        for (int i = 0; i < 18; i++)
        {
            GameObject.Find("Gracz/SzalBersekera/3").renderer.enabled = true;
            GameObject.Find("Gracz/SzalBersekera/9").renderer.enabled = false;
            GameObject.Find("Gracz/SzalBersekera/10").renderer.enabled = true;
            yield return new WaitForSeconds(0.05f);
            GameObject.Find("Gracz/SzalBersekera/3").renderer.enabled = false;
            GameObject.Find("Gracz/SzalBersekera/5").renderer.enabled = true;
            GameObject.Find("Gracz/SzalBersekera/10").renderer.enabled = false;
            yield return new WaitForSeconds(0.05f);
            GameObject.Find("Gracz/SzalBersekera/5").renderer.enabled = false;
            GameObject.Find("Gracz/SzalBersekera/7").renderer.enabled = true;
            GameObject.Find("Gracz/SzalBersekera/3").renderer.enabled = true;
            yield return new WaitForSeconds(0.05f);
            GameObject.Find("Gracz/SzalBersekera/7").renderer.enabled = false;
            GameObject.Find("Gracz/SzalBersekera/9").renderer.enabled = true;
            GameObject.Find("Gracz/SzalBersekera/3").renderer.enabled = false;
            GameObject.Find("Gracz/SzalBersekera/5").renderer.enabled = true;
            yield return new WaitForSeconds(0.05f);
            GameObject.Find("Gracz/SzalBersekera/9").renderer.enabled = false;
            GameObject.Find("Gracz/SzalBersekera/10").renderer.enabled = true;
            GameObject.Find("Gracz/SzalBersekera/5").renderer.enabled = false;
            GameObject.Find("Gracz/SzalBersekera/7").renderer.enabled = true;
            yield return new WaitForSeconds(0.05f);
            GameObject.Find("Gracz/SzalBersekera/10").renderer.enabled = false;
            GameObject.Find("Gracz/SzalBersekera/7").renderer.enabled = false;
            GameObject.Find("Gracz/SzalBersekera/9").renderer.enabled = true;

        }
        // Child 1 has its collider on only while flashing. Child 9, left visible by the last pass,
        // is hidden here.
        GameObject.Find("Gracz/SzalBersekera/1").renderer.enabled = false;
        GameObject.Find("Gracz/SzalBersekera/1").collider.enabled = false;
        GameObject.Find("Gracz/SzalBersekera/9").renderer.enabled = false;

        // The cooldown is counted from the end of the flashing, not from the touch.
        yield return new WaitForSeconds(30);
        spr = false;
        GameObject.Find("SzalBersekera/przycisk").collider.enabled = true;
        GameObject.Find("SzalBersekera/przycisk").renderer.enabled = true;
        GameObject.Find("SzalBersekera/ikonka").renderer.enabled = true;
        //Po upływie czasu odnowienia przycisk przedmiotu zostaje przywrócony;
    }
}
