/*
 * Drives one creature. Start sizes it, its collider and its premia from the "NajwyzszyPoziom"
 * pref. Update turns it toward a target angle and pushes it along transform.right. For zywienie 0
 * or 5 that target is the player while the player is inside the wykrywanie box; otherwise it is
 * the random heading z. The trigger and collision handlers take health behind a shared 0.5 s
 * invulnerability flag, destroy the creature at zero health and decrement PanelGry.iloscObiektow.
 * They also let the player or this creature eat things. A coroutine copies widocznosc into
 * wykrywanie every second, and "Mgla" zeroes it in between.
 */
using UnityEngine;
using System.Collections;

public class AI : MonoBehaviour
{										
	public float speed;	
	public float smooth;
	public float widocznosc;
	public float premia;
	public int zdrowie;
	public float wielkoscX;
	public float wielkoscY;
	public float zjadanie;
	public GameObject mieso;	
	public GameObject kolec;			
	public int zywienie;	
	float wykrywanie;
	GameObject gracz;	
	int z;			
	float odlegloscX;
	float odlegloscY;	

	Quaternion target;
	
	bool porazony;
	bool niesmiertelnoscWrog;
	bool zniszczono;
	
	void Start()
	{	
		// Random.Range with ints excludes the upper bound, so the wander heading is 1–178 degrees.
		// OnCollisionEnter re-rolls it.
		z = Random.Range(1, 179);
		
		Vector3 skala = transform.localScale;
		// Size shrinks by 0.1 per level, and nothing clamps it. For example, wielkoscX 2 at level
		// 5 gives 1.5, and at level 20 it gives 0.
		skala.x = wielkoscX - (PlayerPrefs.GetInt("NajwyzszyPoziom")*0.1f);
		skala.y = wielkoscY - (PlayerPrefs.GetInt("NajwyzszyPoziom")*0.1f);
		transform.localScale = skala;
		
		porazony = false;
		zniszczono = false;
		niesmiertelnoscWrog = false;
		
		if(zywienie==3)
		{
			// Only zywienie 3 gets a level-banded collider radius. At level 10 it is
			// 0.13*(4-1)=0.39, and at level 20 it is 0.076*(8-2)=0.456.
			SphereCollider sphereCollider = (SphereCollider)GetComponent(typeof(SphereCollider));
			if(PlayerPrefs.GetInt("NajwyzszyPoziom")<=16)
				sphereCollider.radius=0.13f*(4-(PlayerPrefs.GetInt("NajwyzszyPoziom")*0.1f));
			if(PlayerPrefs.GetInt("NajwyzszyPoziom")>16 && PlayerPrefs.GetInt("NajwyzszyPoziom")<=34)
				sphereCollider.radius=0.076f*(8-(PlayerPrefs.GetInt("NajwyzszyPoziom")*0.1f));
			if(PlayerPrefs.GetInt("NajwyzszyPoziom")>34 && PlayerPrefs.GetInt("NajwyzszyPoziom")<=46)
				sphereCollider.radius=0.073f*(12-(PlayerPrefs.GetInt("NajwyzszyPoziom")*0.1f));
			if(PlayerPrefs.GetInt("NajwyzszyPoziom")>46)
				sphereCollider.radius=0.056f*(12-(PlayerPrefs.GetInt("NajwyzszyPoziom")*0.1f));
		}
		
		// This must run after the scale is set, because premia grows with the already-shrunk size.
		premia = premia*transform.localScale.x;
		
		// Halving widocznosc here happens before the coroutine first copies it into wykrywanie.
		if(PlayerPrefs.GetInt("NajwyzszyPoziom") == 5 || PlayerPrefs.GetInt("NajwyzszyPoziom") == 10 || PlayerPrefs.GetInt("NajwyzszyPoziom") == 15)
			OgraniczWidocznosc();
		StartCoroutine(PowracanieWidocznosci());
		
		gracz = GameObject.Find("Gracz");
		if(PlayerPrefs.GetInt("NajwyzszyPoziom")==50)
			if(gracz.transform.localScale.x > 2)
				premia = premia*gracz.transform.localScale.x*0.75f;
	}
	
	void Update()
	{	
		if(zywienie == 5 && gracz)
		{
			// Speed follows the player's size, with a floor. With max speed 6 and player scale 2,
			// 6*2*0.15=1.8 is raised to 4.
			speed = PlayerPrefs.GetFloat("PredkoscMaksymalna")*gracz.transform.localScale.x*0.15f;
			if(speed < PlayerPrefs.GetFloat("PredkoscMaksymalna")*2/3)
				speed = PlayerPrefs.GetFloat("PredkoscMaksymalna")*2/3;
		}
		
		if((zywienie == 0 || zywienie == 5) && gracz)
		{
			odlegloscX = rigidbody.position.x - gracz.rigidbody.position.x;
			odlegloscY = rigidbody.position.y - gracz.rigidbody.position.y;				
			// Detection is a square with half-width wykrywanie, not a circle.
			if(odlegloscX >= -wykrywanie && odlegloscX <= wykrywanie && 
			odlegloscY >= -wykrywanie && odlegloscY <= wykrywanie)
			{
				Vector3 heading = gracz.transform.position - transform.position;
				// The angle is in degrees about the z axis, so transform.right ends up pointing at
				// the player.
				float angle = Mathf.Atan2(heading.y, heading.x) * 180 / Mathf.PI;
				target = Quaternion.AngleAxis(angle, Vector3.forward);
				
				// If the player is at least as large as this scale times zjadanie, the creature
				// takes the player's own heading instead of chasing.
				if(transform.localScale.x*zjadanie <= GameObject.Find("Gracz").transform.localScale.x)
					target = Quaternion.Euler(0, 0, gracz.rigidbody.rotation.eulerAngles.z);
			}
			else
				target = Quaternion.Euler(0, 0, z);	
		}
		else
		target = Quaternion.Euler(0, 0, z);	
		
		// While stunned, steering and velocity stop being set, and the rigidbody keeps whatever
		// velocity it had.
		if(!porazony)
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * smooth);
			rigidbody.velocity = transform.right * speed;	
		}		
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Bariera")
			return;
		
		// Prad stuns for 4 seconds, but not zywienie 5.
		if(other.tag == "Prad" && zywienie != 5)
		{
			porazony = true;
			StartCoroutine(Oszolomienie());
		}
		
		if(other.tag == "Obrazenia" || other.tag == "Prad" || other.tag == "Finish")
		{
			// Prad costs 20 health and Obrazenia or Finish cost 10. None of them hits again until
			// the 0.5 s window ends.
			if(!niesmiertelnoscWrog)
			{
				if(other.tag == "Obrazenia" || other.tag == "Finish")
					zdrowie-=10;
				
				if(other.tag == "Prad")
					zdrowie-=20;
				
				niesmiertelnoscWrog = true;
				StartCoroutine(NiesmiertelnoscWrog());
			}
			
			// Destroy takes effect at the end of the frame, so zniszczono stops a second trigger
			// from decrementing the counter again. The transform is still readable here. The loop
			// spawns one mieso per 0.4 of scale, so scale 1.0 gives i=0, 0.4, 0.8, which is 3
			// pieces.
			if(zdrowie <= 0 && !zniszczono)
			{
				zniszczono = true;
				Destroy(gameObject);
				PanelGry.iloscObiektow--;
				
				for(float i=0;i<transform.localScale.x;i+=0.4f)
				Instantiate(mieso, new Vector2(transform.position.x, transform.position.y), Quaternion.Euler(0, 0, Random.Range(1, 180)));
			}
		}
		
		// Only zywienie 0 hurts the player on trigger, and only when its scale times zjadanie
		// beats the player's scale.
		if(other.tag == "Player")
			if(!KontrolaGracza.niesmiertelnosc)
				if(transform.localScale.x*zjadanie > gracz.transform.localScale.x && zywienie == 0)
				{
					KontrolaGracza.niesmiertelnosc = true;
					KontrolaGracza.pasekZdrowia-=1;
				}
			
		// The hunger bar can pass PasekGlodu by one premia, because the check comes before the
		// add. The player grows by premia/500 only up to scale 1.5, except at level 50.
		if(other.tag == "Pozarcie")
			if(transform.localScale.x*zjadanie <= gracz.transform.localScale.x)
			{
					if(KontrolaGracza.pasekZarcia <= PlayerPrefs.GetInt("PasekGlodu"))
						KontrolaGracza.pasekZarcia += premia;
				
					if(gracz.transform.localScale.x <= 1.5f || PlayerPrefs.GetInt("NajwyzszyPoziom")==50)
						gracz.transform.localScale += new Vector3(premia/500, premia/500, 0);
				
					Destroy(gameObject);
					PanelGry.iloscObiektow--;
			}
		
		if(other.tag == "Roslina" && zywienie == 2)
		{	
			Destroy(other.gameObject);
			PanelGry.iloscObiektow--;
		}
		
		if(other.tag == "Roslina" && zywienie == 4)
		{	
			Destroy(other.gameObject);
			PanelGry.iloscObiektow--;
		}
		
		// zywienie 5 destroys any trigger it outsizes, whatever its tag.
		if(zywienie == 5)
			if(transform.localScale.x*zjadanie > other.transform.localScale.x)
			Destroy(other.gameObject);
	}
	
	void OnCollisionEnter(Collision other)
	{												
		z = Random.Range(1, 179);
		
		// zywienie 3 takes no damage from ObrazeniaWrog.
		if(other.gameObject.tag == "ObrazeniaWrog" && !niesmiertelnoscWrog && zywienie != 3)
		{
			zdrowie-=1;			
			niesmiertelnoscWrog = true;
			StartCoroutine(NiesmiertelnoscWrog());
			if(zdrowie <= 0 && !zniszczono)
			{
				zniszczono = true;
				Destroy(gameObject);
				PanelGry.iloscObiektow--;
				
				for(float i=0;i<transform.localScale.x;i+=0.4f)
				Instantiate(mieso, new Vector2(transform.position.x, transform.position.y), Quaternion.Euler(0, 0, Random.Range(1, 180)));
			}
		}
		
		if(zywienie == 1 && other.gameObject.tag == "Roslina")
		{
			Destroy(other.gameObject);
			PanelGry.iloscObiektow--;
		}
		
		if(zywienie == 4 && other.gameObject.tag == "Roslina")
		{
			Destroy(other.gameObject);
			PanelGry.iloscObiektow--;
		}
		
		// Spike damage needs the kolec collider to be enabled at that moment.
		if(zywienie == 3 && other.gameObject.tag == "Player" && !KontrolaGracza.niesmiertelnosc
		&& kolec.collider.enabled)
		{
			KontrolaGracza.niesmiertelnosc = true;
			KontrolaGracza.pasekZdrowia-=1;
		}
	}
		
	/// <summary>
	/// All damage paths share this 0.5 s window.
	/// </summary>
	IEnumerator NiesmiertelnoscWrog()
	{
		yield return new WaitForSeconds(0.5f);			
		niesmiertelnoscWrog = false;					
	}
	
	void OnTriggerStay(Collider other)
	{		
		// The box stays at zero while in fog, and PowracanieWidocznosci restores it within a
		// second of leaving.
		if(other.tag == "Mgla")								
			wykrywanie = 0;
		
		if(other.tag == "Wrog")												
		{
			if(!niesmiertelnoscWrog)
			{			
				// A creature with non-zero zywienie loses 10 unless it is at least twice the
				// other's size. zywienie 3 is exempt, and zywienie 0 loses 1 only while below
				// scale 1.1.
				if(zywienie != 0 && other.tag == "Wrog")
					if(transform.localScale.x < other.transform.localScale.x*2 && zywienie != 3)
						zdrowie-=10;						
				
				if(zywienie == 0 && other.tag == "Wrog")
					if(transform.localScale.x < 1.1f)
						zdrowie-=1;
				
				niesmiertelnoscWrog = true;
				StartCoroutine(NiesmiertelnoscWrog());
			}
			
			// Unlike the other death paths, this one spawns no mieso.
			if(zdrowie <= 0 && !zniszczono)
			{				
				zniszczono = true;
				Destroy(gameObject);
				PanelGry.iloscObiektow--;
			}				
		}		
	}
	
	IEnumerator Oszolomienie()
	{
		yield return new WaitForSeconds(4);		
		porazony = false;				
	}
	
	void OgraniczWidocznosc()								
	{													
		widocznosc*=0.5f;								
	}
	
	IEnumerator PowracanieWidocznosci()					
	{													
		// The loop ends only when the object is destroyed, which stops its coroutines.
		while(true)
		{
		wykrywanie = widocznosc;
		
		yield return new WaitForSeconds(1);				
		}
	}													
}												
