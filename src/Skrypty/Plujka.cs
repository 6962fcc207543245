/*
 * Runs a spitting item that a touch switches on. Start launches Dotyk, which polls touches every
 * 0.05 s rather than every frame. A touch whose ray hits this object while spr is false starts
 * Plucie and hides the Pluj button and icon. Plucie spawns copies of chmura at the plujka object,
 * then after a cooldown clears spr and restores the button. Update hides this object and the Pluj
 * icon while spr is set or PanelGry.pauza is true.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Plujka : MonoBehaviour
{
    public GameObject plujk;
    public GameObject ikona;
    public GameObject chmura;
    public GameObject plujka; //Zmienne przechowują obiekty, z jakimi będziemy pracować - Ich role (Ikona, Przycisk aktywujący, plucie, ciało przedmiotu);
    private bool spr;

    public virtual void Start()
    {
        StartCoroutine(Dotyk()); //Metoda dotknięcia powoduje aktywację licznika dotyków - Jeżeli dotyk miał miejsce w obrębie przycisku tedy wykonywana jest metoda plucia przedmiotu
    }

    public virtual void Update()
    {
        if ((PanelGry.pauza == false) && (spr == false))
        {
            this.renderer.enabled = true;
            this.collider.enabled = true;
            GameObject.Find("Pluj/ikonka").renderer.enabled = true;
        }
        else
        {
            this.renderer.enabled = false;
            this.collider.enabled = false;
            GameObject.Find("Pluj/ikonka").renderer.enabled = false;
        }
    }

    public IEnumerator Dotyk()
    {
        while (true)
        {
            if (Input.touchCount > 0)
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                // With two or more touches, the second one is tested instead of the first.
                if (Input.touchCount > 1)
                    ray = Camera.main.ScreenPointToRay(Input.GetTouch(1).position);
                RaycastHit hit = new RaycastHit();
                if (Physics.Raycast(ray, out hit))
                    if (hit.collider.gameObject == this.gameObject)
                        if (!spr)
                        {
                            // Plucie sets spr before its first wait, so later polls during the
                            // same hold do not start a second run.
                            StartCoroutine(Plucie());
                            GameObject.Find("Pluj/przycisk").collider.enabled = false;
                            GameObject.Find("Pluj/przycisk").renderer.enabled = false;
                            GameObject.Find("Pluj/ikonka").renderer.enabled = false;
                        }
            }
            yield return new WaitForSeconds(0.05f);
        }
    }

    public IEnumerator Plucie()
    {
        spr = true;
        // Ten clouds 0.5 s apart take 5 s. With the 20 s wait, the item is unavailable for about
        // 25 s.
        for (int i = 0; i < 10; i++)
        {
            // Each cloud is placed at plujka's x and y with z fixed at -0.1. It is turned about z
            // by a whole number of degrees from 1 to 179, since the integer Random.Range leaves
            // out its upper bound.
            Instantiate(chmura, new Vector3(plujka.transform.position.x, plujka.transform.position.y, -0.1f), Quaternion.Euler(0, 0, UnityEngine.Random.Range(1, 180)));
            yield return new WaitForSeconds(0.5f);
        }
        yield return new WaitForSeconds(20);
        spr = false;
        GameObject.Find("Pluj/ikonka").renderer.enabled = true;
        GameObject.Find("Pluj/przycisk").renderer.enabled = true;
        GameObject.Find("Pluj/przycisk").collider.enabled = true;
    }
}
