using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Kroki wspólne testom: silnik to jeden świat, więc każdy test zaczyna od nowego.
static class Swiat
{
	/// <summary>
	/// Static fields outlive a test, so each one the tests change is reset here.
	/// PogonPiranie.zatrzymane is among them because the piranha test leaves it true.
	/// </summary>
	public static void Nowy()
	{
		Host.Reset();
		Host.levels = Poziom.Kolejnosc;
		PanelGry.pauza = PanelGry.gameOver = false;
		PanelGry.iloscObiektow = 0;
		KontrolaGracza.speed = 0;
		KontrolaGracza.zamrozony = KontrolaGracza.porazony = KontrolaGracza.niesmiertelnosc = false;
		Roslina.nasiono = Roslina.listek = Roslina.palka = Roslina.rdzen = PogonPiranie.zatrzymane = false;
	}

	public static void Poczatek()
	{
		Nowy();
		new PoczatkoweUstawienia().Start();
	}

	// Poziom z przykładu po ustawieniach początkowych gry. Bez panelu nic się nie pojawia: panel znika
	// po pierwszej klatce, w której pojawia się tylko pusty obiekt.
	public static PanelGry Graj(int numer, bool panel = true)
	{
		Poczatek();
		var panelGry = Poziom.Zbuduj(numer);
		if (panel) return panelGry;
		panelGry.minimalna = panelGry.maksymalna = 1;
		panelGry.nigdy = Pusty("Nic");
		Object.Destroy(panelGry.gameObject);
		return panelGry;
	}

	public static string Klatki(float sekundy)
	{
		string poziom = null;
		// Each second is 50 frames of 0.02 s, rounded, so 0.14 s is 7 frames. A frame that asks
		// for no scene keeps the last request.
		for (int i = 0; i < Mathf.Round(sekundy * 50); i++) poziom = Host.Frame(0.02f) ?? poziom;
		return poziom;
	}

	// Palec na obiekcie przez 0,1 s; zwraca scenę, o którą poprosiła gra.
	public static string Dotknij(string nazwa)
	{
		Poziom.Dotknij(Znajdz(nazwa));
		var poziom = Klatki(0.1f);
		// Lift comes only after the frames, so the touch lasts all five of them.
		Host.Lift();
		return poziom;
	}

	public static GameObject Znajdz(string nazwa) { return GameObject.Find(nazwa); }

	public static int Ile(string nazwa)
	{
		int ile = 0;
		// Each found object is renamed so that Find moves on to the next one. A counted object
		// can't be found by its name again, so a later count sees only new ones.
		for (GameObject g; (g = Znajdz(nazwa)) != null; ile++) g.name = "policzony";
		return ile;
	}

	public static GameObject Kula(string nazwa, float x, float y, bool trigger = true)
	{
		var g = new GameObject(nazwa);
		g.transform.position = new Vector3(x, y, 0);
		g.AddComponent<Renderer>();
		g.AddComponent<SphereCollider>().isTrigger = trigger;
		return g;
	}

	// Obiekt ze skryptem gry, zderzaczem i Rigidbody.
	public static T Obiekt<T>(string nazwa, float x, float y, bool trigger = true) where T : Component, new()
	{
		var g = Kula(nazwa, x, y, trigger);
		g.AddComponent<Rigidbody>();
		return g.AddComponent<T>();
	}

	public static T Maly<T>(string nazwa) where T : Component, new()
	{
		var obiekt = Obiekt<T>(nazwa, 0, 0);
		((SphereCollider)obiekt.collider).radius = 0.2f;
		return obiekt;
	}

	public static GameObject Pusty(string nazwa)
	{
		var g = new GameObject(nazwa);
		// The object is registered with Host as a prefab, the same way Wstaw registers its
		// template.
		Host.Prefab(g);
		return g;
	}

	// Jak gra: obiekt jako prefab, a w scenie jego kopia.
	public static T Wstaw<T>(T wzor, float x, float y) where T : Component
	{
		Host.Prefab(wzor.gameObject);
		// Instantiate adds a "(Clone)" suffix to the copy's name, which is the name the tests
		// search for.
		return (T)Object.Instantiate(wzor, new Vector3(x, y, 0), Quaternion.identity);
	}
}
