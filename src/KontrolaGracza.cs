/*
 * Drives the player creature in a Unity scene. At start it reads saved upgrade values from
 * PlayerPrefs to remove or reshape body parts, ability buttons and the hunger bar, then runs
 * per-frame movement and three looping coroutines for hunger, the heart display and regeneration.
 * The static fields are state shared with other scripts, which set speed, obracanie, ruch,
 * porazony, zamrozony and niesmiertelnosc, while this class updates pasekZdrowia and pasekZarcia.
 * Running out of food or health only sets PanelGry.gameOver; the loops here keep running.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KontrolaGracza : MonoBehaviour
{
	public static float y = 0f;
	public static float x = 0f;
	/// <summary>
	/// Forward speed along transform.up, lowered by 0.1 every frame in Update and clamped at 0.
	/// </summary>
	public static float speed = 0f;
	/// <summary>
	/// Slerp rate factor for turning, loaded from PredkoscObracania and doubled or halved by the
	/// two stat methods.
	/// </summary>
	public static float smooth = 0f;
	/// <summary>
	/// Target rotation about Z in degrees, applied only in frames where ruch is true.
	/// </summary>
	public static float obracanie = 0f;
	/// <summary>
	/// Food bar value, set to 60 in Start; at 0 or below PasekJedzenia sets game over.
	/// </summary>
	public static float pasekZarcia = 0f;
	/// <summary>
	/// Health in hearts, starting at the PasekZdrowia pref plus 3; below 1 PasekZdrowia sets game
	/// over.
	/// </summary>
	public static float pasekZdrowia = 0f;
	public static bool niesmiertelnosc = false;
	public static bool ruch = false;
	/// <summary>
	/// While porazony or zamrozony is true, Update neither rewrites the velocity nor turns the
	/// body.
	/// </summary>
	public static bool porazony = false;
	public static bool zamrozony = false;
	/// <summary>
	/// Hunger drain factor per tick, scaled by 1.1 in Start and zeroed by UlepszenieStatystyk.
	/// </summary>
	public float glod = 0f;
	/// <summary>
	/// The Sektor child of whichever hunger bar survives Start; PasekJedzenia resizes it.
	/// </summary>
	private GameObject stanGlodu = null;
	private Quaternion target;
	/// <summary>
	/// Seconds between regeneration ticks, read by RegeneracjaZdrowia before each wait.
	/// </summary>
	private int regeneracjaZdrowia = 0;
	private PanelGry panelGry;
	/// <summary>
	/// Captured before the 1.1 scaling in Start, so PrzywrocenieStatystyk sets glod back to this
	/// unscaled value.
	/// </summary>
	private float dawnyGlod = 0f;
	/// <summary>
	/// Guard so only one Niesmiertelnosc timer runs while niesmiertelnosc stays set.
	/// </summary>
	private bool niesmiertelny = false;

	
	public virtual void Start()
	{
		// Forces a 16:9 camera aspect regardless of the screen.
		Camera.main.aspect = 1.7777778f;
		KontrolaGracza.niesmiertelnosc = false;
		this.panelGry = (PanelGry)GameObject.Find("PanelGry").GetComponent(typeof(PanelGry));
		KontrolaGracza.ruch = false;
		// Zywienie 0 keeps the jaws and the meat bar; any other value keeps the hair parts and the
		// plant bar.
		if (PlayerPrefs.GetInt("Zywienie") == 0)
		{
			UnityEngine.Object.Destroy(GameObject.Find("Gracz/Wlosek"));
			UnityEngine.Object.Destroy(GameObject.Find("Gracz/Wlosek2"));
			UnityEngine.Object.Destroy(GameObject.Find("Gracz/Wlosek3"));
			UnityEngine.Object.Destroy(GameObject.Find("PasekGloduRoslina"));
			this.stanGlodu = GameObject.Find("PasekGloduMieso/Sektor");
		}
		else
		{
			UnityEngine.Object.Destroy(GameObject.Find("Gracz/SzczekaL"));
			UnityEngine.Object.Destroy(GameObject.Find("Gracz/SzczekaP"));
			UnityEngine.Object.Destroy(GameObject.Find("Gracz/SzczekaP2"));
			UnityEngine.Object.Destroy(GameObject.Find("Gracz/SzczekaP3"));
			UnityEngine.Object.Destroy(GameObject.Find("Gracz/SzczekaP4"));
			UnityEngine.Object.Destroy(GameObject.Find("Gracz/SzczekaL2"));
			UnityEngine.Object.Destroy(GameObject.Find("Gracz/SzczekaL3"));
			UnityEngine.Object.Destroy(GameObject.Find("Gracz/SzczekaL4"));
			UnityEngine.Object.Destroy(GameObject.Find("PasekGloduMieso"));
			this.stanGlodu = GameObject.Find("PasekGloduRoslina/Sektor");
		}
		// Each ability is present only when its pref holds one specific value (3, 4, 5, 6);
		// otherwise its body part and button are removed.
		if (PlayerPrefs.GetInt("Plujka") != 3)
		{
			UnityEngine.Object.Destroy(GameObject.Find("Gracz/Plujka/tekstura"));
			UnityEngine.Object.Destroy(GameObject.Find("Pluj/przycisk"));
			UnityEngine.Object.Destroy(GameObject.Find("Pluj/ikonka"));
			UnityEngine.Object.Destroy(GameObject.Find("Pluj"));
		}
		else
		{
			GameObject.Find("Gracz/Plujka/tekstura").tag = "Player";
		}
		if (PlayerPrefs.GetInt("SzalBersekera") != 4)
		{
			UnityEngine.Object.Destroy(GameObject.Find("Gracz/SzalBersekera"));
			UnityEngine.Object.Destroy(GameObject.Find("SzalBersekera/ikonka"));
			UnityEngine.Object.Destroy(GameObject.Find("SzalBersekera/przycisk"));
			UnityEngine.Object.Destroy(GameObject.Find("SzalBersekera"));
		}
		if (PlayerPrefs.GetInt("Trucizna") != 5)
		{
			UnityEngine.Object.Destroy(GameObject.Find("Gracz/Trucizna"));
			UnityEngine.Object.Destroy(GameObject.Find("Trucizna/ikonka"));
			UnityEngine.Object.Destroy(GameObject.Find("Trucizna/przycisk"));
			UnityEngine.Object.Destroy(GameObject.Find("Trucizna"));
		}
		if (PlayerPrefs.GetInt("Blyskawica") != 6)
		{
			UnityEngine.Object.Destroy(GameObject.Find("Blysk"));
		}
		// Each missing earlier ability moves the later buttons down one unit. Blysk drops once for
		// each of Plujka, SzalBersekera and Trucizna that is missing, so with all three missing it
		// moves down 3. Object.Destroy defers removal until after the current update, so these
		// Finds still locate objects queued for destruction above.
		if (PlayerPrefs.GetInt("Plujka") != 3)
		{
			Vector3 polozenie = GameObject.Find("SzalBersekera/przycisk").transform.position;
			polozenie.y -= 1f;
			GameObject.Find("SzalBersekera/przycisk").transform.position = polozenie;
			polozenie = GameObject.Find("SzalBersekera/ikonka").transform.position;
			polozenie.y -= 1f;
			GameObject.Find("SzalBersekera/ikonka").transform.position = polozenie;
		}
		if (PlayerPrefs.GetInt("Plujka") != 3)
		{
			Vector3 polozenie = GameObject.Find("Trucizna/przycisk").transform.position;
			polozenie.y -= 1f;
			GameObject.Find("Trucizna/przycisk").transform.position = polozenie;
			polozenie = GameObject.Find("Trucizna/ikonka").transform.position;
			polozenie.y -= 1f;
			GameObject.Find("Trucizna/ikonka").transform.position = polozenie;
		}
		if (PlayerPrefs.GetInt("SzalBersekera") != 4)
		{
			Vector3 polozenie = GameObject.Find("Trucizna/ikonka").transform.position;
			polozenie.y -= 1f;
			GameObject.Find("Trucizna/ikonka").transform.position = polozenie;
			polozenie = GameObject.Find("Trucizna/przycisk").transform.position;
			polozenie.y -= 1f;
			GameObject.Find("Trucizna/przycisk").transform.position = polozenie;
		}
		if (PlayerPrefs.GetInt("Plujka") != 3)
		{
			Vector3 polozenie = GameObject.Find("Blysk/przycisk").transform.position;
			polozenie.y -= 1f;
			GameObject.Find("Blysk/przycisk").transform.position = polozenie;
			polozenie = GameObject.Find("Blysk/ikonka").transform.position;
			polozenie.y -= 1f;
			GameObject.Find("Blysk/ikonka").transform.position = polozenie;
		}
		if (PlayerPrefs.GetInt("SzalBersekera") != 4)
		{
			Vector3 polozenie = GameObject.Find("Blysk/ikonka").transform.position;
			polozenie.y -= 1f;
			GameObject.Find("Blysk/ikonka").transform.position = polozenie;
			polozenie = GameObject.Find("Blysk/przycisk").transform.position;
			polozenie.y -= 1f;
			GameObject.Find("Blysk/przycisk").transform.position = polozenie;
		}
		if (PlayerPrefs.GetInt("Trucizna") != 5)
		{
			Vector3 polozenie = GameObject.Find("Blysk/ikonka").transform.position;
			polozenie.y -= 1f;
			GameObject.Find("Blysk/ikonka").transform.position = polozenie;
			polozenie = GameObject.Find("Blysk/przycisk").transform.position;
			polozenie.y -= 1f;
			GameObject.Find("Blysk/przycisk").transform.position = polozenie;
		}
		// The Kolce value k grows the spikes: y scale plus k, x scale plus k/2, raised by k/3,
		// left moved k/6 along x and right moved back k/12. For k = 0.6 that gives +0.6, +0.3,
		// 0.2, 0.1 and 0.05.
		if (PlayerPrefs.GetFloat("Kolce") == 0f)
		{
			UnityEngine.Object.Destroy(GameObject.Find("Gracz/Kolce"));
		}
		else
		{
			Vector3 skala = GameObject.Find("Gracz/Kolce/Prawy").transform.localScale;
			skala.y += PlayerPrefs.GetFloat("Kolce");
			GameObject.Find("Gracz/Kolce/Prawy").transform.localScale = skala;
			skala = GameObject.Find("Gracz/Kolce/Lewy").transform.localScale;
			skala.y += PlayerPrefs.GetFloat("Kolce");
			GameObject.Find("Gracz/Kolce/Lewy").transform.localScale = skala;
			skala = GameObject.Find("Gracz/Kolce/Prawy").transform.localScale;
			skala.x += PlayerPrefs.GetFloat("Kolce") / 2;
			GameObject.Find("Gracz/Kolce/Prawy").transform.localScale = skala;
			skala = GameObject.Find("Gracz/Kolce/Lewy").transform.localScale;
			skala.x += PlayerPrefs.GetFloat("Kolce") / 2;
			GameObject.Find("Gracz/Kolce/Lewy").transform.localScale = skala;
			Vector3 polozenie = GameObject.Find("Gracz/Kolce/Prawy").transform.position;
			polozenie.y += PlayerPrefs.GetFloat("Kolce") / 3;
			GameObject.Find("Gracz/Kolce/Prawy").transform.position = polozenie;
			polozenie = GameObject.Find("Gracz/Kolce/Lewy").transform.position;
			polozenie.y += PlayerPrefs.GetFloat("Kolce") / 3;
			GameObject.Find("Gracz/Kolce/Lewy").transform.position = polozenie;
			polozenie = GameObject.Find("Gracz/Kolce/Lewy").transform.position;
			polozenie.x += PlayerPrefs.GetFloat("Kolce") / 6;
			GameObject.Find("Gracz/Kolce/Lewy").transform.position = polozenie;
			polozenie = GameObject.Find("Gracz/Kolce/Prawy").transform.position;
			polozenie.x -= PlayerPrefs.GetFloat("Kolce") / 12;
			GameObject.Find("Gracz/Kolce/Prawy").transform.position = polozenie;
		}
		// The fins are removed only when turn speed is at most 1 and max speed is exactly 2.
		// Otherwise d = (max + turn - 3) * 0.05; for max 3 and turn 2, d = 0.1 and each fin shifts
		// 0.03 along x.
		if (PlayerPrefs.GetFloat("PredkoscObracania") - 1 <= 0 && PlayerPrefs.GetFloat("PredkoscMaksymalna") - 2 == 0)
		{
			UnityEngine.Object.Destroy(GameObject.Find("Gracz/Pletwy"));
		}
		else
		{
			Vector3 skala = GameObject.Find("Gracz/Pletwy/Lewy").transform.localScale;
			skala.y += (PlayerPrefs.GetFloat("PredkoscMaksymalna") + PlayerPrefs.GetFloat("PredkoscObracania") - 3) * 0.05f;
			GameObject.Find("Gracz/Pletwy/Lewy").transform.localScale = skala;
			skala = GameObject.Find("Gracz/Pletwy/Prawy").transform.localScale;
			skala.y += (PlayerPrefs.GetFloat("PredkoscMaksymalna") + PlayerPrefs.GetFloat("PredkoscObracania") - 3) * 0.05f;
			GameObject.Find("Gracz/Pletwy/Prawy").transform.localScale = skala;
			skala = GameObject.Find("Gracz/Pletwy/Lewy").transform.localScale;
			skala.x -= (PlayerPrefs.GetFloat("PredkoscMaksymalna") + PlayerPrefs.GetFloat("PredkoscObracania") - 3) * 0.05f;
			GameObject.Find("Gracz/Pletwy/Lewy").transform.localScale = skala;
			skala = GameObject.Find("Gracz/Pletwy/Prawy").transform.localScale;
			skala.x += (PlayerPrefs.GetFloat("PredkoscMaksymalna") + PlayerPrefs.GetFloat("PredkoscObracania") - 3) * 0.05f;
			GameObject.Find("Gracz/Pletwy/Prawy").transform.localScale = skala;
			Vector3 polozenie = GameObject.Find("Gracz/Pletwy/Prawy").transform.position;
			polozenie.x -= (PlayerPrefs.GetFloat("PredkoscMaksymalna") + PlayerPrefs.GetFloat("PredkoscObracania") - 3) * 0.015f;
			GameObject.Find("Gracz/Pletwy/Prawy").transform.position = polozenie;
			polozenie = GameObject.Find("Gracz/Pletwy/Lewy").transform.position;
			polozenie.x += (PlayerPrefs.GetFloat("PredkoscMaksymalna") + PlayerPrefs.GetFloat("PredkoscObracania") - 3) * 0.015f;
			GameObject.Find("Gracz/Pletwy/Lewy").transform.position = polozenie;
			GameObject.Find("Gracz/Pletwy/Prawy").tag = "Player";
			GameObject.Find("Gracz/Pletwy/Lewy").tag = "Player";
		}
		// Body segments follow PasekZdrowia: below 1 both segments and the fins' inner parts go,
		// from 1 up to 2 only CialoP2 goes, and from 2 up only CialoP goes.
		if (!(PlayerPrefs.GetFloat("PasekZdrowia") >= 1))
		{
			UnityEngine.Object.Destroy(GameObject.Find("Gracz/CialoP"));
			UnityEngine.Object.Destroy(GameObject.Find("Gracz/CialoP2"));
			UnityEngine.Object.Destroy(GameObject.Find("Gracz/Pletwy/Lewy/Lewy"));
			UnityEngine.Object.Destroy(GameObject.Find("Gracz/Pletwy/Prawy/Prawy"));
		}
		if (!(PlayerPrefs.GetFloat("PasekZdrowia") < 1) && !(PlayerPrefs.GetFloat("PasekZdrowia") >= 2))
		{
			UnityEngine.Object.Destroy(GameObject.Find("Gracz/CialoP2"));
		}
		if (!(PlayerPrefs.GetFloat("PasekZdrowia") < 2))
		{
			UnityEngine.Object.Destroy(GameObject.Find("Gracz/CialoP"));
		}
		KontrolaGracza.smooth = PlayerPrefs.GetFloat("PredkoscObracania");
		// This starting value is the same ceiling RegeneracjaZdrowia refills up to.
		KontrolaGracza.pasekZdrowia = (PlayerPrefs.GetFloat("PasekZdrowia") + 3);
		KontrolaGracza.pasekZarcia = 60f;
		this.regeneracjaZdrowia = PlayerPrefs.GetInt("RegeneracjaZdrowia");
		this.dawnyGlod = this.glod;
		KontrolaGracza.obracanie = 0f;
		this.glod *= 1.1f;
		// In the plant branch these jaw objects are queued for Destroy but still exist this frame,
		// so the lookups succeed.
		CapsuleCollider szczekaP = (CapsuleCollider)GameObject.Find("Gracz/SzczekaP").GetComponent(typeof(CapsuleCollider));
		CapsuleCollider szczekaL = (CapsuleCollider)GameObject.Find("Gracz/SzczekaL").GetComponent(typeof(CapsuleCollider));
		szczekaP.radius = 0.055f;
		szczekaP.height = 0.82f;
		szczekaP.center = new Vector3(-0.15f, -0.03f, -0.1f);
		szczekaL.radius = 0.055f;
		szczekaL.height = 0.82f;
		szczekaL.center = new Vector3(-0.15f, -0.03f, -0.1f);
		// At NajwyzszyPoziom 50 the hunger loop and the audio are not started, so food never
		// drains.
		if (PlayerPrefs.GetInt("NajwyzszyPoziom") != 50)
		{
			this.StartCoroutine(this.PasekJedzenia());
		}
		this.StartCoroutine(this.PasekZdrowia());
		this.StartCoroutine(this.RegeneracjaZdrowia());
		if (PlayerPrefs.GetInt("NajwyzszyPoziom") != 50)
		{
			this.audio.Play();
		}
	}

	
	public virtual void Update()
	{
		// The decay is per frame, not per second, so the stopping time depends on frame rate;
		// speed 3 reaches 0 after 30 frames.
		KontrolaGracza.speed = KontrolaGracza.speed - 0.1f;
		if (!(KontrolaGracza.speed > 0))
		{
			KontrolaGracza.speed = 0;
		}
		if (!KontrolaGracza.porazony && !KontrolaGracza.zamrozony)
		{
			this.rigidbody.velocity = this.transform.up * KontrolaGracza.speed;
			if (KontrolaGracza.ruch)
			{
				this.target = Quaternion.Euler(0f, 0f, KontrolaGracza.obracanie);
				// Each frame the body moves a deltaTime * smooth fraction of the remaining angle,
				// so it approaches the target and slows as it gets close.
				this.transform.rotation = Quaternion.Slerp(this.transform.rotation, this.target, Time.deltaTime * KontrolaGracza.smooth);
			}
		}
		// ruch is cleared every frame, so turning happens only in frames where other code has set
		// it again.
		KontrolaGracza.ruch = false;
		// A new set of niesmiertelnosc starts one 2-second timer; the niesmiertelny guard keeps
		// later frames from starting more.
		if (KontrolaGracza.niesmiertelnosc && !this.niesmiertelny)
		{
			this.niesmiertelny = true;
			this.StartCoroutine(this.Niesmiertelnosc());
		}
	}

	
	public virtual IEnumerator PasekJedzenia()
	{
while (true) {
		// The drain is glod * scale.x - (PasekGlodu - 60) / 200. For glod 0.11, scale 1 and
		// PasekGlodu 80 it is 0.11 - 0.1 = 0.01 per tick. A large enough PasekGlodu makes it
		// negative and the bar grows, with no cap here.
		KontrolaGracza.pasekZarcia -= this.glod * this.transform.localScale.x - (PlayerPrefs.GetInt("PasekGlodu") - 60) / 200f;
		float staryPasek = this.stanGlodu.transform.localScale.x;

		Vector3 skala = this.stanGlodu.transform.localScale;
		// The bar width is 0.01 per point, so 60 gives 0.6.
		skala.x = 0.01f * KontrolaGracza.pasekZarcia;
		this.stanGlodu.transform.localScale = skala;

		Vector3 polozenie = this.stanGlodu.transform.position;
		// Shifting by 0.51 of the width change keeps one end of the bar roughly in place as it
		// shrinks.
		polozenie.x += (this.stanGlodu.transform.localScale.x - staryPasek) * 0.51f;
		this.stanGlodu.transform.position = polozenie;
		// The hunger sound gets louder as food runs low: silent above 15, 0.15 from 10 to 15, 0.3
		// from 5 to 10, and 0.6 at 5 or below.
		if (!(KontrolaGracza.pasekZarcia <= 15))
		{
			this.audio.volume = 0f;
		}
		if (!(KontrolaGracza.pasekZarcia > 15) && !(KontrolaGracza.pasekZarcia <= 10))
		{
			this.audio.volume = 0.15f;
		}
		if (!(KontrolaGracza.pasekZarcia > 10) && !(KontrolaGracza.pasekZarcia <= 5))
		{
			this.audio.volume = 0.3f;
		}
		if (!(KontrolaGracza.pasekZarcia > 5))
		{
			this.audio.volume = 0.6f;
		}
		if (!(KontrolaGracza.pasekZarcia > 0))
		{
			PanelGry.gameOver = true;
		}
		// Two ticks per second.
		yield return new WaitForSeconds(0.5f);
 }
	}

	
	public virtual IEnumerator PasekZdrowia()
	{
while (true) {
		// Heart n is shown when health is at least n, so 3.0 shows hearts 1 to 3. The hearts are
		// looked up by name on every tick.
		if (!(KontrolaGracza.pasekZdrowia < 1))
		{
			GameObject.Find("PasekZdrowia/Serce1").renderer.enabled = true;
		}
		else
		{
			GameObject.Find("PasekZdrowia/Serce1").renderer.enabled = false;
		}
		if (!(KontrolaGracza.pasekZdrowia < 2))
		{
			GameObject.Find("PasekZdrowia/Serce2").renderer.enabled = true;
		}
		else
		{
			GameObject.Find("PasekZdrowia/Serce2").renderer.enabled = false;
		}
		if (!(KontrolaGracza.pasekZdrowia < 3))
		{
			GameObject.Find("PasekZdrowia/Serce3").renderer.enabled = true;
		}
		else
		{
			GameObject.Find("PasekZdrowia/Serce3").renderer.enabled = false;
		}
		if (!(KontrolaGracza.pasekZdrowia < 4))
		{
			GameObject.Find("PasekZdrowia/Serce4").renderer.enabled = true;
		}
		else
		{
			GameObject.Find("PasekZdrowia/Serce4").renderer.enabled = false;
		}
		if (!(KontrolaGracza.pasekZdrowia < 5))
		{
			GameObject.Find("PasekZdrowia/Serce5").renderer.enabled = true;
		}
		else
		{
			GameObject.Find("PasekZdrowia/Serce5").renderer.enabled = false;
		}
		if (!(KontrolaGracza.pasekZdrowia >= 1))
		{
			PanelGry.gameOver = true;
		}
		yield return new WaitForSeconds(0.5f);
 }
	}

	
	public virtual IEnumerator RegeneracjaZdrowia()
	{
while (true) {
		// The ceiling is recomputed from prefs every tick, and health rises by one heart per tick.
		if (!(KontrolaGracza.pasekZdrowia >= PlayerPrefs.GetFloat("PasekZdrowia") + 3))
		{
			KontrolaGracza.pasekZdrowia += 1;
		}
		// The interval is read as each wait begins, so a change from the stat methods applies
		// after the current wait.
		yield return new WaitForSeconds(this.regeneracjaZdrowia);
 }
	}

	
	/// <summary>
	/// Zeroes the glod part of the hunger drain (the PasekGlodu term still applies), doubles the
	/// pad multiplier and turn rate, and halves the regen interval by integer division (6 becomes
	/// 3). Calling it twice compounds the changes; it is meant to be paired with
	/// PrzywrocenieStatystyk.
	/// </summary>
	public virtual void UlepszenieStatystyk()
	{
		this.glod = 0;
		PrzyciskiPad.mnoznik = 2;
		KontrolaGracza.smooth *= 2;
		this.regeneracjaZdrowia /= 2;
	}

	
	/// <summary>
	/// Reverses UlepszenieStatystyk: turn rate halves and the interval doubles, so 3 goes back to
	/// 6.
	/// </summary>
	public virtual void PrzywrocenieStatystyk()
	{
		this.glod = this.dawnyGlod;
		PrzyciskiPad.mnoznik = 1;
		KontrolaGracza.smooth *= 0.5f;
		this.regeneracjaZdrowia *= 2;
	}

	
	/// <summary>
	/// Holds the invulnerability for 2 seconds, then clears both flags so the next set starts a
	/// fresh timer.
	/// </summary>
	public virtual IEnumerator Niesmiertelnosc()
	{
		yield return new WaitForSeconds(2);
		KontrolaGracza.niesmiertelnosc = false;
		this.niesmiertelny = false;
	}
}
