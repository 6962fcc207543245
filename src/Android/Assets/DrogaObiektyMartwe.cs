/*
 * Moves an object at a constant speed along transform.up, rotated to heading z on each physics
 * step, with its role chosen by liczba. Role 1 is food eaten through "Spozycie". Role 0 breaks on
 * Obrazenia and may drop a bakteria or mieso. Role 2 picks a new heading every 5 s and on Bariera.
 * Role 7 destroys whatever it hits and ends the game if that is the player. Role 8 freezes the
 * player for 2 s.
 */
using UnityEngine;
using System.Collections;

public class DrogaObiektyMartwe : MonoBehaviour 
{	
	int z;
	GameObject gracz;
	
	public float speed;
	public float premia;
	public GameObject bakteria;
	public GameObject mieso;
	public int liczba;
	
	[System.NonSerialized]
	public static int istnieje;
	
	void Start ()
	{
		z = Random.Range(1, 179);		
		gracz = GameObject.Find("Gracz");
		
		// At level 50, when the player's scale is at least 2, the reward scales with the player
		// and the food is resized to 0.4 of the player.
		if(liczba == 1 && PlayerPrefs.GetInt("NajwyzszyPoziom") == 50)
		{
			if(gracz.transform.localScale.x >= 2)
			{
				premia = premia*gracz.transform.localScale.x*0.9f;
				
				Vector3 skala = transform.localScale;
				float x = gracz.transform.localScale.x*0.4f;
				skala.x = x;
				float y = gracz.transform.localScale.y*0.4f;
				skala.y = y;
				transform.localScale = skala;
			}
		}
		
		if(liczba == 2)
			StartCoroutine(ZmianaKierunku());
	}
	
	void FixedUpdate()
	{			
		transform.rotation = Quaternion.Euler(0, 0, z);								
		rigidbody.velocity = transform.up * speed;				
	}	
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Bariera" && liczba == 2)
			z = Random.Range(1, 179);
		
		if(liczba == 1)
		{	
			if(other.tag == "Spozycie")
			{			
				if(KontrolaGracza.pasekZarcia <= PlayerPrefs.GetInt("PasekGlodu"))
					KontrolaGracza.pasekZarcia += premia;
				
				if(gracz.transform.localScale.x <= 1.5f || PlayerPrefs.GetInt("NajwyzszyPoziom")==50)
					gracz.transform.localScale += new Vector3(premia/500, premia/500, 0);
				
				Destroy(gameObject);
				PanelGry.iloscObiektow--;
			}
			
			// A small Wrog (scale 0.6 or less) consumes role 1 only if it is shorter than the
			// food. A larger Wrog consumes role 0 or 1 regardless of size.
			if(other.tag == "Wrog")
				if(transform.localScale.y > other.transform.localScale.y && other.transform.localScale.x <= 0.6f)
				{
					Destroy(gameObject);
					PanelGry.iloscObiektow--;
				}
		}
		
		if(liczba == 1 || liczba == 0)
			if(other.tag == "Wrog")
				if (other.transform.localScale.x > 0.6f)
				{
					Destroy(gameObject);
					PanelGry.iloscObiektow--;
				}
		
		if(liczba == 0 && other.tag == "Obrazenia")
		{
			// The int range gives 1–5, so bakteria and mieso each drop with a 1 in 5 chance.
			int x = Random.Range(1,6);
			
			if(4 == x)
				Instantiate(bakteria, new Vector2(rigidbody.position.x, rigidbody.position.y), Quaternion.identity);
			
			if(5 == x)
				Instantiate(mieso, new Vector2(transform.position.x, transform.position.y), Quaternion.Euler(0, 0, Random.Range(1, 180)));
		
			GameObject.Find("Gracz/Jama").audio.Play();
			
			Destroy(gameObject);
			PanelGry.iloscObiektow--;
		}		
	}
	
	void OnCollisionEnter(Collision other)
	{
		// Anything but Bariera is destroyed on contact.
		if(liczba == 7 && other.gameObject.tag != "Bariera")
		{
			if(other.gameObject.tag == "Player")
				PanelGry.gameOver = true;
			Destroy(other.gameObject);
			PanelGry.iloscObiektow--;
		}
		
		if(liczba == 8)
			if(other.gameObject.tag == "Player" && !KontrolaGracza.zamrozony)
				StartCoroutine(Zamrozenie());
	}
	
	IEnumerator ZmianaKierunku()
	{
		while(true)
		{
			yield return new WaitForSeconds(5);	
			z = Random.Range(1,360);
		}
	}
	
	IEnumerator Zamrozenie()
	{
		KontrolaGracza.zamrozony = true;
		GameObject.Find("Gracz/lod").renderer.enabled = true;
		
		yield return new WaitForSeconds(2);
		
		KontrolaGracza.zamrozony = false;
		GameObject.Find("Gracz/lod").renderer.enabled = false;
	}
}
