// Gra w roli odtwarzacza Unity: kolejność scen, scena Wstep i poziom "1" z obiektami, które wyszukują skrypty
// (grafika pusta), a potem klatki po 1/60 s z palcem na przycisku "naprzód", aż poziom się skończy.
using System;
using System.Linq;
using UnityEngine;

public static class Poziom
{
	/// <summary>
	/// Host.levels takes this list and Application.LoadLevel(int) indexes it: four named scenes,
	/// then "1" to "50" at indexes 4 to 53 (level n at n + 3), and "Koniec" at 54.
	/// </summary>
	public static readonly string[] Kolejnosc = new[] { "Menu", "Wstep", "Wybor", "Edytor" }
		.Concat(Enumerable.Range(1, 50).Select(n => n.ToString())).Concat(new[] { "Koniec" }).ToArray();

	/// <summary>
	/// The Wstep scene is touched once to get a level number, then that level is built and played
	/// with the 0-degree pad button held, and the end window is touched.
	/// </summary>
	public static void Main()
	{
		Host.levels = Kolejnosc;
		Host.Load("Wstep");
		// Dotknij relies on Camera.main, which searches the scene for a camera object tagged
		// MainCamera, so the camera has to exist first.
		Kamera();
		var wstep = Obiekt("Wstep", null, 0, 0);
		wstep.AddComponent<PoczatkoweUstawienia>();
		wstep.AddComponent<SphereCollider>();
		Host.Frame(1 / 60f);
		Dotknij(wstep);
		// The string this frame returns is parsed with int.Parse below, so it must be a level
		// number or the parse throws.
		string poziom = Host.Frame(1 / 60f);
		Host.Lift();
		Console.WriteLine("Wstep: ustawienia poczatkowe zapisane, wybrany poziom " + poziom);

		Zbuduj(int.Parse(poziom));
		// Przycisk0 sits at (-6.5, -1.8), straight above the pad centre. With the camera at (0, 0,
		// -10) on the 1280 by 720 screen, this maps to about (172, 230) pixels, worked out once
		// before any frame runs.
		Dotknij(GameObject.Find("Pad/Przycisk0"));
		// A missing GameObject converts to false, so the loop runs until a clone of the win window
		// or of the game-over prefab exists.
		for (int klatka = 1; !GameObject.Find("Wygrales(Clone)") && !GameObject.Find("KoniecGry(Clone)"); klatka++)
		{
			Host.Frame(1 / 60f);
			var gracz = GameObject.Find("Gracz");
			if (klatka % 60 == 0 && gracz)
				Console.WriteLine("{0,4:F0} s  gracz {1}  rozmiar {2:F3}  glod {3,5:F1}  zdrowie {4}  obiekty {5}", Time.time, gracz.transform.position,
					gracz.transform.localScale.x, KontrolaGracza.pasekZarcia, KontrolaGracza.pasekZdrowia, PanelGry.iloscObiektow);
		}
		Host.Lift();
		// The win window is used if it exists, otherwise the retry window, and the printed result
		// follows whichever was found.
		var okno = GameObject.Find("Wygrales(Clone)") ?? GameObject.Find("PonowProbe(Clone)");
		Console.WriteLine(okno.name == "Wygrales(Clone)" ? "Poziom wygrany" : "Koniec gry");
		Dotknij(okno);
		Console.WriteLine("Nastepna scena: " + Host.Frame(1 / 60f));
	}

	public static GameObject Kamera()
	{
		var kamera = Obiekt("Main Camera", null, 0, 0, -10);
		kamera.tag = "MainCamera";
		kamera.AddComponent<Camera>();
		return kamera;
	}

	public static void Dotknij(GameObject obiekt)
	{
		Host.Finger(Camera.main.WorldToScreenPoint(obiekt.transform.position));
	}

	// Poziom tak, jak trzyma go scena: obiekty wyszukiwane przez skrypty po nazwach, z ich skryptami.
	public static PanelGry Zbuduj(int numer)
	{
		Host.Load(numer.ToString());
		var panel = Obiekt("PanelGry", null, 0, 0);
		var kamera = Kamera();
		kamera.AddComponent<Rigidbody>();
		kamera.AddComponent<ŚledzenieGracza>();
		kamera.AddComponent<Multiscreen>();

		var gracz = Obiekt("Gracz", null, 0, 0);
		gracz.tag = "Player";
		gracz.AddComponent<KontrolaGracza>().glod = 0.5f;
		// Once Gracz has a Rigidbody, every collider below it reports this body as
		// attachedRigidbody, so the stub physics never pairs them with one another.
		gracz.AddComponent<Rigidbody>();
		gracz.AddComponent<AudioSource>();
		gracz.AddComponent<SphereCollider>();
		var g = gracz.transform;
		// This makes three trigger spheres of radius 0.12, tagged Spozycie: "Wlosek" at (0, 0.65),
		// "Wlosek2" at (-0.25, 0.6) and "Wlosek3" at (0.25, 0.6).
		for (int i = 0; i < 3; i++) Kula(Obiekt(i == 0 ? "Wlosek" : "Wlosek" + (i + 1), g, i == 2 ? 0.25f : -0.25f * i, i == 0 ? 0.65f : 0.6f), 0.12f, "Spozycie");
		foreach (var strona in new[] { "L", "P" })
			for (int i = 1; i <= 4; i++)
			{
				var szczeka = Obiekt("Szczeka" + strona + (i == 1 ? "" : i.ToString()), g, strona == "L" ? -0.3f : 0.3f, 0.55f);
				// An x scale of -1 mirrors the right jaws, but the stub's WorldRadius takes
				// absolute scale, so their hit sphere keeps its size.
				if (strona == "P") szczeka.transform.localScale = new Vector3(-1, 1, 1);
				szczeka.tag = "Pozarcie";
				szczeka.AddComponent<Renderer>().enabled = i == 1;
				var kapsula = szczeka.AddComponent<CapsuleCollider>();
				kapsula.isTrigger = true;
				kapsula.enabled = i == 1;
				kapsula.radius = 0.055f;
				// Only the first jaw on each side is shown with its collider on. The stub treats
				// each capsule as a sphere of radius max(0.055, 0.82 / 2) = 0.41.
				kapsula.height = 0.82f;
			}
		Obiekt("tekstura", Obiekt("Plujka", g, 0, -0.5f).transform, 0, -0.5f).AddComponent<Renderer>();
		var szal = Obiekt("SzalBersekera", g, 0, 0).transform;
		foreach (var klatka in new[] { "1", "3", "5", "7", "9", "10" }) Obiekt(klatka, szal, 0, 0).AddComponent<Renderer>().enabled = false;
		// This is found by the path built just above. Its sphere collider starts disabled, so
		// Physics skips it until it is enabled.
		var furia = GameObject.Find("Gracz/SzalBersekera/1");
		furia.tag = "Obrazenia";
		furia.AddComponent<SphereCollider>().enabled = false;
		Obiekt("Trucizna", g, 0, -0.3f).AddComponent<Renderer>();
		var kolce = Obiekt("Kolce", g, 0, 0).transform;
		Kula(Obiekt("Lewy", kolce, -0.5f, 0), 0.15f, "Obrazenia");
		Kula(Obiekt("Prawy", kolce, 0.5f, 0), 0.15f, "Obrazenia");
		var pletwy = Obiekt("Pletwy", g, 0, -0.2f).transform;
		Obiekt("Lewy", Obiekt("Lewy", pletwy, -0.4f, -0.2f).transform, -0.5f, -0.2f).AddComponent<Renderer>();
		Obiekt("Prawy", Obiekt("Prawy", pletwy, 0.4f, -0.2f).transform, 0.5f, -0.2f).AddComponent<Renderer>();
		Obiekt("CialoP", g, 0, -0.6f).AddComponent<Renderer>();
		Obiekt("CialoP2", g, 0, -0.9f).AddComponent<Renderer>();
		Obiekt("Jama", g, 0, 0).AddComponent<AudioSource>();
		Obiekt("lod", g, 0, 0).AddComponent<Renderer>().enabled = false;

		var czas = Obiekt("Pasek", Obiekt("PasekCzasu", null, 0, 4.5f, -1).transform, 0, 4.5f, -1);
		czas.AddComponent<Renderer>();
		Obiekt("Sektor", Obiekt("PasekGloduMieso", null, -6, 4.5f, -1).transform, -6, 4.5f, -1).AddComponent<Renderer>();
		Obiekt("Sektor", Obiekt("PasekGloduRoslina", null, -6, 4.5f, -1).transform, -6, 4.5f, -1).AddComponent<Renderer>();
		var serca = Obiekt("PasekZdrowia", null, 4, 4.5f, -1).transform;
		for (int i = 1; i <= 5; i++) Obiekt("Serce" + i, serca, 3 + i * 0.8f, 4.5f, -1).AddComponent<Renderer>();

		var pad = Obiekt("Pad", null, -6.5f, -3, -1);
		var sledzenie = pad.AddComponent<SledzenieGraczaPad>();
		sledzenie.x = -6.5f;
		sledzenie.y = -3;
		// This places eight buttons, Przycisk0 to Przycisk315, every 45 degrees on a 1.2 circle
		// around the pad. 0 is up and angles turn left, so Przycisk90 sits at (-7.7, -3) and
		// Przycisk180 at (-6.5, -4.2).
		for (int obrot = 0; obrot < 360; obrot += 45)
		{
			float kat = obrot * Mathf.PI / 180;
			var przycisk = Obiekt("Przycisk" + obrot, pad.transform, -6.5f - 1.2f * (float)Math.Sin(kat), -3 + 1.2f * (float)Math.Cos(kat), -1);
			przycisk.AddComponent<PrzyciskiPad>().obrot = obrot;
			Kula(przycisk, 0.45f, null);
		}

		var mieso = Prefab(Kula(Obiekt("Mieso", null, 0, 0), 0.2f, null).gameObject);
		mieso.AddComponent<Mieso>().premia = 5;
		mieso.AddComponent<Rigidbody>();
		var nasiono = Prefab(Kula(Obiekt("Nasiono", null, 0, 0), 0.2f, "Roslina").gameObject);
		var roslina = nasiono.AddComponent<Roslina>();
		roslina.premia = 10;
		nasiono.AddComponent<Rigidbody>();
		var wrog = Kula(Obiekt("Wrog", null, 0, 0), 0.5f, null).gameObject;
		// The tagged body is the child Cialo. Once the root gets its Rigidbody, the child shares
		// it, so the stub never pairs it with the root's sphere.
		Kula(Obiekt("Cialo", wrog.transform, 0, 0), 0.5f, "Wrog");
		Prefab(wrog);
		wrog.AddComponent<Rigidbody>();
		var ai = wrog.AddComponent<AI>();
		ai.speed = 1; ai.smooth = 1; ai.widocznosc = 4; ai.premia = 10; ai.zdrowie = 10;
		ai.wielkoscX = ai.wielkoscY = 0.8f; ai.zjadanie = 1; ai.mieso = mieso;

		// The four skill groups stand at x = 7.5, one unit apart: Pluj at 2.5, SzalBersekera at
		// 1.5, Trucizna at 0.5 and Blysk at -0.5.
		var pluj = Przycisk<Plujka>("Pluj", 2.5f);
		pluj.plujka = GameObject.Find("Gracz/Plujka");
		pluj.chmura = Prefab(Kula(Obiekt("Chmura", null, 0, 0), 0.3f, "Obrazenia").gameObject);
		pluj.chmura.AddComponent<Rigidbody>();
		Przycisk<Plomienie>("SzalBersekera", 1.5f).gameObject.AddComponent<AudioSource>();
		var trucizna = Przycisk<Trucizna>("Trucizna", 0.5f);
		trucizna.gameObject.AddComponent<AudioSource>();
		trucizna.kwas = Prefab(Kula(Obiekt("Kwas", null, 0, 0), 0.2f, null).gameObject);
		trucizna.kwas.AddComponent<Rigidbody>();
		trucizna.kwas.AddComponent<LotKwasu>();
		var blyskawica = Prefab(Kula(Obiekt("Blyskawica", null, 0, 0), 0.3f, "Prad").gameObject);
		blyskawica.AddComponent<Porazenie>();
		Przycisk<RozladowaniaElektryczne>("Blysk", -0.5f).blyskawica = blyskawica;

		var tlo = Obiekt("Tlo", null, 0, 0).AddComponent<DodawanieTla>();
		tlo.gracz = g;
		tlo.tlo = Prefab(Obiekt("Kafel", null, 0, 0, 5));

		var panelGry = panel.AddComponent<PanelGry>();
		panelGry.poziom = numer;
		panelGry.minimalna = 0;
		panelGry.maksymalna = 17;
		panelGry.pasekCzasu = 30;
		// One prefab fills several fields: the enemy for ujemne, nigdy and rzadko, the seed for
		// czasami and dodatnie, and the meat for czesto and zawsze.
		panelGry.ujemne = panelGry.nigdy = panelGry.rzadko = wrog;
		panelGry.czasami = panelGry.dodatnie = nasiono;
		panelGry.czesto = panelGry.zawsze = mieso;
		panelGry.stanCzasu = czas;
		panelGry.plujka = GameObject.Find("Pluj");
		panelGry.koniecGry = Prefab(Obiekt("KoniecGry", null, 0, 0));
		panelGry.powrotDoMenu = Okno("PowrotDoMenu").AddComponent<PowrotDoMenu>().gameObject;
		panelGry.ponowProbe = Okno("PonowProbe").AddComponent<PonowProbe>().gameObject;
		panelGry.wygrales = Okno("Wygrales").AddComponent<WygranaMapy>().gameObject;
		return panelGry;
	}

	static GameObject Obiekt(string nazwa, Transform rodzic, float x, float y, float z = 0)
	{
		var obiekt = new GameObject(nazwa);
		obiekt.transform.parent = rodzic;
		// The parent is set first and position is in world space, so coordinates given for a child
		// are absolute rather than offsets from its parent.
		obiekt.transform.position = new Vector3(x, y, z);
		return obiekt;
	}

	static SphereCollider Kula(GameObject obiekt, float promien, string tag)
	{
		if (tag != null) obiekt.tag = tag;
		obiekt.AddComponent<Renderer>();
		var kula = obiekt.AddComponent<SphereCollider>();
		kula.radius = promien;
		kula.isTrigger = true;
		return kula;
	}

	static GameObject Prefab(GameObject obiekt)
	{
		Host.Prefab(obiekt);
		return obiekt;
	}

	static GameObject Okno(string nazwa)
	{
		// Each window is a prefab with a Renderer and a default sphere collider of radius 0.5,
		// which gives a touch on it something to hit.
		var okno = Prefab(Obiekt(nazwa, null, 0, 0));
		okno.AddComponent<Renderer>();
		okno.AddComponent<SphereCollider>();
		return okno;
	}

	// Grupa umiejętności: "przycisk" ze skryptem i "ikonka", po prawej stronie ekranu.
	static T Przycisk<T>(string grupa, float y) where T : MonoBehaviour, new()
	{
		// The group root, ikonka and przycisk all stand at (7.5, y, -1). The script goes on the
		// przycisk sphere of radius 0.4 and is returned so the caller can set its fields.
		var rodzic = Obiekt(grupa, null, 7.5f, y, -1).transform;
		Obiekt("ikonka", rodzic, 7.5f, y, -1).AddComponent<Renderer>();
		var przycisk = Kula(Obiekt("przycisk", rodzic, 7.5f, y, -1), 0.4f, null);
		return przycisk.gameObject.AddComponent<T>();
	}
}
