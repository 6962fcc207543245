/*
 * Tests for a running level. They cover spawning, the time, hunger and health bars, winning and
 * losing, the endless level, the player built from saved upgrades, the pad and the camera. Each
 * test starts a level with Graj and runs game time with Klatki or single 0.01 s Host.Frame calls.
 * It checks positions, renderer states, static fields of KontrolaGracza and PanelGry, and the
 * level that loads.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Swiat;

public class PoziomTesty
{
	/// <summary>
	/// true for each name that Znajdz finds.
	/// </summary>
	static bool[] Widac(params string[] nazwy) { return nazwy.Select(n => Znajdz(n) != null).ToArray(); }

	[Fact]
	public void PierwszyPoziomKonczySieWygrana()
	{
		Graj(1);
		// The first object appears within 10 units in x of the player, and 5 to 7 objects are
		// counted. Thirty seconds later the win screen is up, time is stopped, and the bars and
		// pad are gone.
		Klatki(1);
		var gracz = Znajdz("Gracz").transform.position;
		var obiekt = Znajdz("Mieso(Clone)") ?? Znajdz("Nasiono(Clone)") ?? Znajdz("Wrog(Clone)");
		Assert.InRange(obiekt.transform.position.x - gracz.x, -10, 10);
		Assert.InRange(PanelGry.iloscObiektow, 5, 7);
		Klatki(30);
		Assert.NotNull(Znajdz("Wygrales(Clone)"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(new[] { false, false, false }, Widac("PasekCzasu", "PasekZdrowia", "Pad"));
	}

	[Fact]
	public void ObiektyPojawiajaSieNaKolejnychKrawedziach()
	{
		var panel = Graj(1);
		var rodzaje = new[] { "ujemne", "nigdy", "rzadko", "czasami", "czesto", "zawsze", "dodatnie" };
		// Each spawn category is replaced by an empty object named after it, so the clone's name
		// tells which category was drawn.
		foreach (var r in rodzaje) typeof(PanelGry).GetField(r).SetValue(panel, Pusty(r));
		// Setting minimalna and maksymalna to the same value fixes the roll. Rolls 0 and 1 give
		// ujemne and nigdy; 2 and 3 give rzadko; 4 and 6 czasami; 7 and 10 czesto; 11 and 15
		// zawsze; 16 dodatnie.
		var rzuty = new[] { 0, 1, 2, 3, 4, 6, 7, 10, 11, 15, 16 };
		for (int k = 0; k < rzuty.Length; k++)
		{
			panel.minimalna = panel.maksymalna = rzuty[k];
			// Runs 0.01 s frames until one object has been spawned.
			for (int n = PanelGry.iloscObiektow; n == PanelGry.iloscObiektow; ) Host.Frame(0.01f);
			var obiekt = Znajdz(rodzaje[new[] { 0, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6 }[k]] + "(Clone)").transform;
			// The rename keeps the next Znajdz from finding this object again.
			obiekt.name = "policzony";
			var d = obiekt.position - Znajdz("Gracz").transform.position;
			int krawedz = k == 0 ? 0 : (k - 1) % 4; // Start zeruje pozycję po pierwszym obiekcie
			// The edges go round 6 above, 9 right, 6 below and 9 left of the player, facing 180,
			// 90, 0 and 270 degrees; k = 5 gives (5 − 1) % 4 = 0, the top edge again.
			Assert.Equal(new[] { 6f, 9, -6, -9 }[krawedz], krawedz % 2 == 0 ? d.y : d.x, 3);
			Assert.Equal(new[] { 180f, 90, 0, 270 }[krawedz], obiekt.eulerAngles.z, 1);
		}
		int Odstep()
		{
			int n = PanelGry.iloscObiektow, klatki = 0;
			for (; n == PanelGry.iloscObiektow; klatki++) Host.Frame(0.01f);
			return klatki;
		}
		// The gap is 15 frames with few objects, 25 at a count of 40 and 50 at 70. The first
		// Odstep after each change only uses up the gap that was already under way.
		Assert.Equal(15, Odstep());
		PanelGry.iloscObiektow = 40;
		Odstep();
		Assert.Equal(25, Odstep());
		PanelGry.iloscObiektow = 70;
		Odstep();
		Assert.Equal(50, Odstep());
	}

	[Fact]
	public void PasekCzasuMalejeAzDoWygranej()
	{
		var panel = Graj(1);
		PlayerPrefs.SetInt("SzalBersekera", 4);
		PlayerPrefs.SetInt("Trucizna", 5);
		PlayerPrefs.SetInt("Blyskawica", 6);
		// With pasekCzasu 2, the time bar is at scale 0.01 after 0.95 s. By 2.15 s the win screen
		// stands at the player's height, time is stopped, and the bars, pad and the three upgrade
		// icons are gone.
		panel.pasekCzasu = 2;
		Klatki(0.95f);
		Assert.Equal(0.01, Znajdz("PasekCzasu/Pasek").transform.localScale.x, 3);
		Klatki(1.2f);
		Assert.Equal(Znajdz("Gracz").transform.position.y, Znajdz("Wygrales(Clone)").transform.position.y);
		Assert.Equal(0, Time.timeScale);
		Assert.DoesNotContain(true, Widac("PasekCzasu", "PasekZdrowia", "PasekGloduMieso", "Pad", "SzalBersekera/ikonka", "Trucizna/ikonka", "Blysk/ikonka"));
	}

	[Fact]
	public void KoniecGryRazGdyGraczaNieMa()
	{
		// Both ways to lose, setting gameOver and destroying the player, give one game-over window
		// 1 above the camera and one each of retry and menu, with retry 2 left of the camera.
		foreach (var flaga in new[] { true, false })
		{
			Graj(1);
			Klatki(0.1f);
			if (flaga) PanelGry.gameOver = true;
			else Object.Destroy(Znajdz("Gracz"));
			Klatki(1);
			var kamera = Znajdz("Main Camera").transform.position;
			Assert.Equal(kamera.y + 1, Znajdz("KoniecGry(Clone)").transform.position.y, 3);
			Assert.Equal(kamera.x - 2, Znajdz("PonowProbe(Clone)").transform.position.x, 3);
			Assert.Equal(new[] { 1, 1, 1 }, new[] { "KoniecGry(Clone)", "PonowProbe(Clone)", "PowrotDoMenu(Clone)" }.Select(Ile));
			Assert.DoesNotContain(true, Widac("Gracz", "PasekCzasu", "PasekZdrowia", "PasekGloduMieso", "Pad"));
		}
	}

	[Fact]
	public void PoziomBezKoncaKonczySieRozmiarem()
	{
		var panel = Graj(50);
		panel.ujemne = panel.nigdy = panel.rzadko = panel.czesto; // wróg z przykładu jest na poziom 1
		Klatki(0.1f);
		Assert.Equal(new[] { false, false, false }, Widac("PasekCzasu", "PasekGloduMieso", "PasekGloduRoslina"));
		// At scale 5.5 the level stays up at 4.9 s and loads Koniec by 5.1 s.
		Znajdz("Gracz").transform.localScale = new Vector3(5.5f, 5.5f, 1);
		Assert.Null(Klatki(4.9f));
		Assert.Equal("Koniec", Klatki(0.2f));
	}

	[Fact]
	public void GraczZbudowanyZUlepszen()
	{
		Graj(1, false);
		Klatki(0.02f);
		// With nothing saved, only the meat jaw shows, and health is 3.
		Assert.Equal(new[] { true, false, false, false, false, false, false, false, false, false, false },
			Widac("Gracz/SzczekaL", "Gracz/Wlosek", "PasekGloduRoslina", "Pluj", "Gracz/Plujka/tekstura", "Gracz/SzalBersekera",
				"Gracz/Trucizna", "Blysk", "Gracz/Kolce", "Gracz/Pletwy", "Gracz/CialoP"));
		Assert.Equal(3, KontrolaGracza.pasekZdrowia);

		Graj(1, false);
		// These settings are saved after Graj but before the first frame, which is early enough
		// for the player to be built from them.
		PlayerPrefs.SetInt("Zywienie", 1);
		PlayerPrefs.SetInt("Plujka", 3);
		PlayerPrefs.SetInt("Trucizna", 5);
		PlayerPrefs.SetInt("Blyskawica", 6);
		PlayerPrefs.SetFloat("Kolce", 0.2f);
		PlayerPrefs.SetFloat("PredkoscMaksymalna", 2.2f);
		PlayerPrefs.SetFloat("PredkoscObracania", 1.2f);
		PlayerPrefs.SetFloat("PasekZdrowia", 1);
		Klatki(0.02f);
		Assert.Equal(new[] { false, true, false, true, false, true, false },
			Widac("Gracz/SzczekaL", "Gracz/Wlosek", "PasekGloduMieso", "Pluj", "Gracz/SzalBersekera", "Gracz/CialoP", "Gracz/CialoP2"));
		Assert.Equal("Player", Znajdz("Gracz/Plujka/tekstura").tag);
		Assert.Equal("Player", Znajdz("Gracz/Pletwy/Lewy").tag);
		// Kolce 0.2 makes the right spike 1.2 tall. The Trucizna button sits at y −0.5 and the
		// lightning icon at −1.5.
		Assert.Equal(1.2, Znajdz("Gracz/Kolce/Prawy").transform.localScale.y, 3);
		Assert.Equal(-0.5, Znajdz("Trucizna/przycisk").transform.position.y, 3);
		Assert.Equal(-1.5, Znajdz("Blysk/ikonka").transform.position.y, 3);
		// PasekZdrowia 1 raises health from 3 to 4.
		Assert.Equal(4, KontrolaGracza.pasekZdrowia);
	}

	[Fact]
	public void PadSterujeGraczem()
	{
		Graj(1, false);
		Klatki(0.1f);
		var gracz = Znajdz("Gracz").transform;
		// Holding the 90° button for two seconds brings the speed to about 2, turns the player to
		// between 60 and 90 degrees and moves it left past x = −2. Lifting the finger stops it
		// within 0.5 s.
		Poziom.Dotknij(Znajdz("Pad/Przycisk90"));
		Klatki(2);
		Assert.InRange(KontrolaGracza.speed, 1.8f, 2.2f);
		Assert.InRange(gracz.eulerAngles.z, 60, 90);
		Assert.True(gracz.position.x < -2);
		Host.Lift();
		Klatki(0.5f);
		Assert.Equal(0, KontrolaGracza.speed);
		var (miejsce, kat) = (gracz.position, gracz.eulerAngles.z);
		// While frozen, a pad touch changes neither place nor angle; during a pause, it gives no
		// speed.
		KontrolaGracza.zamrozony = true;
		Poziom.Dotknij(Znajdz("Pad/Przycisk0"));
		Klatki(1);
		Assert.Equal((miejsce, kat), (gracz.position, gracz.eulerAngles.z));
		Host.Lift();
		KontrolaGracza.zamrozony = false;
		PanelGry.pauza = true;
		Klatki(0.5f);
		Poziom.Dotknij(Znajdz("Pad/Przycisk0"));
		Klatki(0.5f);
		Assert.Equal(0, KontrolaGracza.speed);
	}

	[Fact]
	public void GlodSpadaAzDoKoncaGry()
	{
		Graj(1);
		PlayerPrefs.SetInt("PasekGlodu", 80);
		Klatki(0.6f);
		// 0.6 s after the start the bar reads 60 − 2·0.45 = 59.1, and its sector has a scale of
		// 0.591.
		Assert.Equal(60 - 2 * 0.45, KontrolaGracza.pasekZarcia, 3);
		Assert.Equal(0.591, Znajdz("PasekGloduMieso/Sektor").transform.localScale.x, 3);
		var dzwiek = Znajdz("Gracz").audio;
		Assert.Equal(0, dzwiek.volume);
		// The hunger sound gets louder as the bar falls: 0.15 at 14, 0.3 at 9 and 0.6 at 4.
		foreach (var (pasek, glosnosc) in new[] { (14f, 0.15f), (9f, 0.3f), (4f, 0.6f) })
		{
			KontrolaGracza.pasekZarcia = pasek;
			Klatki(0.5f);
			Assert.Equal(glosnosc, dzwiek.volume);
		}
		// A bar of 0.5 brings exactly one game-over window within a second.
		KontrolaGracza.pasekZarcia = 0.5f;
		Klatki(1);
		Assert.Equal(1, Ile("KoniecGry(Clone)"));
	}

	[Fact]
	public void ZdrowieWracaDoMaksimum()
	{
		Graj(1);
		PlayerPrefs.SetInt("RegeneracjaZdrowia", 2);
		Klatki(0.1f);
		// Starting from 1, only Serce1 shows. Health is back to 2 after 2.5 s and to 3 after 6.5
		// s.
		KontrolaGracza.pasekZdrowia = 1;
		Klatki(0.5f);
		Assert.Equal(new[] { true, false, false, false, false }, Enumerable.Range(1, 5).Select(i => Znajdz("PasekZdrowia/Serce" + i).renderer.enabled));
		Klatki(2);
		Assert.Equal(2, KontrolaGracza.pasekZdrowia);
		Klatki(4);
		Assert.Equal(3, KontrolaGracza.pasekZdrowia);
		// Invulnerability is still on at 1.9 s and off by 2.1 s; health 0 ends the game.
		KontrolaGracza.niesmiertelnosc = true;
		Klatki(1.9f);
		Assert.True(KontrolaGracza.niesmiertelnosc);
		Klatki(0.2f);
		Assert.False(KontrolaGracza.niesmiertelnosc);
		KontrolaGracza.pasekZdrowia = 0;
		Klatki(0.6f);
		Assert.NotNull(Znajdz("KoniecGry(Clone)"));
	}

	[Fact]
	public void KameraPadITloIdaZaGraczem()
	{
		Graj(1, false);
		Klatki(0.1f);
		var gracz = Znajdz("Gracz").transform;
		// At x = 19 the camera and the tile follow to 19, and the pad to 12.5.
		gracz.position = new Vector3(19, 0, 0);
		Klatki(0.1f);
		Assert.Equal(19, Znajdz("Main Camera").transform.position.x);
		Assert.Equal(19 - 6.5, Znajdz("Pad").transform.position.x, 3);
		Assert.Equal(19, Znajdz("Kafel(Clone)").transform.position.x);
		Znajdz("Kafel(Clone)").name = "stary";
		// At (30, 11) a tile stands at y 11, and only one tile keeps the clone name besides the
		// renamed old one.
		gracz.position = new Vector3(30, 11, 0);
		Klatki(0.1f);
		Assert.Equal(11, Znajdz("Kafel(Clone)").transform.position.y);
		Assert.Equal(1, Ile("Kafel(Clone)"));
	}
}
