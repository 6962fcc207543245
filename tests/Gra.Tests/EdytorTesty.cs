/*
 * Tests for the diet choice and the upgrade editor. Each test saves settings through PlayerPrefs,
 * builds the scene's objects by hand and runs one frame. It then touches objects and checks which
 * frames, locks and Max marks show, the icon texts, the saved settings and the level a touch asks
 * for. The Ikony order ties each icon's index to its liczba, its position, the panel's GUIText
 * field and, in the last loop, its saved-setting key.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Swiat;

public class EdytorTesty
{
	/// <summary>
	/// Paths of the ten icons in panel order. The first six have a slash because Edytor puts icons
	/// with i &lt; 6 under the Ikony group; the last four stay at the root.
	/// </summary>
	static readonly string[] Ikony = { "Ikony/Brzuch", "Ikony/Predkosc", "Ikony/Obracanie", "Ikony/Maksymalne Zdrowie",
		"Ikony/Regeneracja Zdrowia", "Ikony/Kolce", "Plujka", "SzalBersekera", "Trucizna", "Blyskawica" };

	// Scena Edytor z zapisanymi ustawieniami.
	static PanelEdytora Edytor()
	{
		Poziom.Kamera();
		var grupa = new GameObject("Ikony").transform;
		for (int i = 0; i < 10; i++)
		{
			// Icon i is named after the last part of its path and stands at x = i·1.5 − 7, so icon
			// 0 is at −7 and icon 9 at 6.5.
			var ikona = Obiekt<Ulepszenia>(Ikony[i].Split('/').Last(), i * 1.5f - 7, 0);
			ikona.liczba = i;
			ikona.gameObject.AddComponent<GUIText>();
			if (i < 6) ikona.transform.parent = grupa;
			// Only Blokada starts with its renderer on, so a Ramka or Max that shows later was
			// switched on by the scripts.
			foreach (var czesc in new[] { "Ramka", "Blokada", "Max" })
			{
				var g = new GameObject(czesc);
				g.transform.parent = ikona.transform;
				g.AddComponent<Renderer>().enabled = czesc == "Blokada";
			}
		}
		var panel = Obiekt<PanelEdytora>("Dalej", 0, -3);
		// t[k] is the GUIText of icon k and goes to the panel field of the same position, so
		// Stomach gets icon 0 and blyskawica gets icon 9.
		var t = Ikony.Select(n => Znajdz(n).GetComponent<GUIText>()).ToArray();
		(panel.stomach, panel.mSpeed, panel.obracanie, panel.hp, panel.hpR) = (t[0], t[1], t[2], t[3], t[4]);
		(panel.kolce, panel.plujka, panel.szal, panel.trucizna, panel.blyskawica) = (t[5], t[6], t[7], t[8], t[9]);
		// This frame gives every script built above its Start before anything is touched, which is
		// why the tests save their settings before calling Edytor.
		Host.Frame(0.02f);
		return panel;
	}

	/// <summary>
	/// Indices of the icons whose Ramka renderer is on.
	/// </summary>
	static int[] Ramki() { return Enumerable.Range(0, 10).Where(i => Znajdz(Ikony[i] + "/Ramka").renderer.enabled).ToArray(); }

	[Fact]
	public void WyborDietyPokazujeSzczekiLubWloski()
	{
		Nowy();
		Poziom.Kamera();
		var gracz = new GameObject("Gracz").transform;
		// The two Ramka spheres stay at the root while the jaw and hair spheres go under Gracz, so
		// Widac finds them as Gracz/name.
		foreach (var n in new[] { "SzczekaP", "SzczekaL", "Wlosek", "Wlosek2", "Wlosek3", "RamkaM", "RamkaR" })
			Kula(n, 0, 5).transform.parent = n.StartsWith("Ramka") ? null : gracz;
		Obiekt<WyborMiesa>("Mieso", -3, 0);
		Obiekt<WyborRoslin>("Rosliny", 3, 0);
		Obiekt<WyborJedzenia>("Dalej", 0, -3);
		// The meat diet reads true, false, true, true, false, false (its frame and the jaws); the
		// plant diet is the mirror image (its frame and the hairs).
		bool[] Widac() { return new[] { "RamkaM", "RamkaR", "Gracz/SzczekaP", "Gracz/SzczekaL", "Gracz/Wlosek", "Gracz/Wlosek3" }.Select(n => Znajdz(n).renderer.enabled).ToArray(); }
		Host.Frame(0.02f);
		Assert.Equal(new[] { true, false, true, true, false, false }, Widac());
		// Each choice is saved at once: Rosliny sets Zywienie to 1 and Mieso sets it back to 0.
		Dotknij("Rosliny");
		Assert.Equal(1, PlayerPrefs.GetInt("Zywienie"));
		Assert.Equal(new[] { false, true, false, false, true, true }, Widac());
		Dotknij("Mieso");
		Assert.Equal(0, PlayerPrefs.GetInt("Zywienie"));
		Assert.Equal(new[] { true, false, true, true, false, false }, Widac());
		Assert.Equal("Edytor", Dotknij("Dalej"));
	}

	[Fact]
	public void UlepszenieZaznaczaJednaRamke()
	{
		Poczatek();
		// SzalBersekera saved at 4 is a full count, since its icon text reads x/4.
		PlayerPrefs.SetInt("NajwyzszyPoziom", 7);
		PlayerPrefs.SetInt("SzalBersekera", 4);
		Edytor();
		// Touching an icon frames only that icon. Trucizna and the full SzalBersekera then leave
		// the frame on Plujka.
		Dotknij("Ikony/Kolce");
		Assert.Equal(new[] { 5 }, Ramki());
		Dotknij("Plujka");
		Assert.Equal(new[] { 6 }, Ramki());
		Dotknij("Trucizna");
		Dotknij("SzalBersekera");
		Assert.Equal(new[] { 6 }, Ramki());
	}

	[Fact]
	public void EdytorPokazujeStanIDodajeUlepszenie()
	{
		Poczatek();
		PlayerPrefs.SetInt("NajwyzszyPoziom", 10);
		PlayerPrefs.SetInt("PasekGlodu", 220);
		PlayerPrefs.SetInt("Trucizna", 2);
		PlayerPrefs.SetInt("RegeneracjaZdrowia", 24);
		PlayerPrefs.SetFloat("PasekZdrowia", 0.5f);
		Edytor();
		// The texts match the steps the loop below checks. One touch takes PasekGlodu to 70 and
		// RegeneracjaZdrowia to 28, so 220 counts (220 − 60)/10 = 16 and 24 counts (30 − 24)/2 =
		// 3. PasekZdrowia 0.5 in steps of 0.25 counts 2.
		Assert.Equal(new[] { "16/16", "0/16", "0/12", "2/8", "3/10", "0/8", "0/3", "0/4", "2/5", "Unlock at level 14" },
			Ikony.Select(n => Znajdz(n).GetComponent<GUIText>().text));
		Assert.Equal(new[] { false, false, false, true }, new[] { "Plujka", "SzalBersekera", "Trucizna", "Blyskawica" }.Select(n => Znajdz(n + "/Blokada").renderer.enabled));
		// Only the hunger icon, at 16/16, shows Max.
		Assert.Equal(new[] { 0 }, Enumerable.Range(0, 10).Where(i => Znajdz(Ikony[i] + "/Max").renderer.enabled));
		// With no upgrade chosen, Dalej loads nothing.
		Assert.Null(Dotknij("Dalej"));

		// po[i] is the value key i should hold after one touch of icon i, from the starting
		// settings at level 14. The int and float getters are added because the getter of the
		// other type reads 0 in the stub.
		var po = new[] { 70, 2.2f, 1.2f, 0.25f, 28, 0.1f, 1, 1, 1, 1 };
		for (int i = 0; i < 10; i++)
		{
			Poczatek();
			PlayerPrefs.SetInt("NajwyzszyPoziom", 14);
			Edytor();
			Dotknij(Ikony[i]);
			// Dalej loads the level after NajwyzszyPoziom, named 15.
			Assert.Equal("15", Dotknij("Dalej"));
			var klucz = new[] { "PasekGlodu", "PredkoscMaksymalna", "PredkoscObracania", "PasekZdrowia", "RegeneracjaZdrowia", "Kolce", "Plujka", "SzalBersekera", "Trucizna", "Blyskawica" }[i];
			Assert.Equal(po[i], PlayerPrefs.GetInt(klucz) + PlayerPrefs.GetFloat(klucz), 3);
		}
	}

	[Fact]
	public void PelnejStatystykiNieMoznaWybrac()
	{
		Poczatek();
		PlayerPrefs.SetInt("PasekGlodu", 220);
		// The speed is reached by sixteen float additions of 0.2 to 2, so it carries the rounding
		// of repeated steps rather than a literal 5.2.
		float predkosc = 2;
		for (int i = 0; i < 16; i++) predkosc += 0.2f;
		PlayerPrefs.SetFloat("PredkoscMaksymalna", predkosc);
		PlayerPrefs.SetFloat("PredkoscObracania", 3.6f);
		PlayerPrefs.SetInt("RegeneracjaZdrowia", 10);
		PlayerPrefs.SetFloat("Kolce", 0.9f);
		Edytor();
		// Icons 0, 1, 2, 4 and 5 are already at their maximum, so each shows Max and touching it
		// frames nothing.
		foreach (var i in new[] { 0, 1, 2, 4, 5 })
		{
			Assert.True(Znajdz(Ikony[i] + "/Max").renderer.enabled);
			Dotknij(Ikony[i]);
		}
		Assert.Empty(Ramki());
	}
}
