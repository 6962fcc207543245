/*
 * Tests for the menu, the intro, pause, retry, the win screen and the game-over screen. Most cases
 * build a screen, run a frame so Start has run, and then touch objects. They check the value
 * Dotknij returns against the name of the level that should load, where null means no load, along
 * with texts, renderer states, timeScale and saved settings.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Swiat;

public class MenuTesty
{
	/// <summary>
	/// Builds the menu for a saved top level, and the Nie button is given the Menu.
	/// </summary>
	static Menu Ekran(int poziom)
	{
		Nowy();
		Poziom.Kamera();
		PlayerPrefs.SetInt("NajwyzszyPoziom", poziom);
		var menu = Obiekt<Menu>("Menu", 0, 4);
		menu.level = menu.gameObject.AddComponent<GUIText>();
		Obiekt<Kontynuuj>("Kontynuuj", 0, 2);
		Obiekt<NowaGra>("NowaGra", 0, 0);
		Obiekt<Wyjscie>("Wyjscie", 0, -2);
		Obiekt<ZaczacNowaGreTak>("Tak", 3, 0);
		Obiekt<ZaczacNowaGreNie>("Nie", -3, 0).menu = menu;
		Host.Frame(0.02f);
		return menu;
	}

	[Fact]
	public void MenuPokazujeZapisanyPoziom()
	{
		// Level 0 shows no text and hides Kontynuuj, which then loads nothing. Level 51 reads
		// Completed!, and level 7 reads Level: 7, hides NowaGra and shows Kontynuuj.
		Assert.Equal("", Ekran(0).level.text);
		Assert.False(Znajdz("Kontynuuj").renderer.enabled);
		Assert.Null(Dotknij("Kontynuuj"));
		Assert.Equal("Wstep", Dotknij("NowaGra"));
		Assert.Equal("Completed!", Ekran(51).level.text);
		Assert.Equal("Level: 7", Ekran(7).level.text);
		Assert.False(Znajdz("NowaGra").renderer.enabled);
		Assert.True(Znajdz("Kontynuuj").renderer.enabled);
	}

	[Fact]
	public void NowaGraPoPytaniu()
	{
		Ekran(7);
		Assert.Equal("Wstep", Dotknij("Tak"));
		var menu = Ekran(7);
		// The level is lowered before Nie is touched, and the text shows 3, so Nie reads the saved
		// level again.
		PlayerPrefs.SetInt("NajwyzszyPoziom", 3);
		Assert.Null(Dotknij("Nie"));
		Assert.Equal("Level: 3", menu.level.text);
	}

	[Fact]
	public void KontynuujWczytujeZapisanyPoziom()
	{
		Ekran(7);
		// Kontynuuj loads the level named after the saved number.
		Assert.Equal("7", Dotknij("Kontynuuj"));
	}

	[Fact]
	public void WyjscieKonczyGre()
	{
		Ekran(7);
		Dotknij("Wyjscie");
		Assert.True(Host.quit);
	}

	[Fact]
	public void WstepZapisujeUstawieniaPoczatkowe()
	{
		Nowy();
		Poziom.Kamera();
		PlayerPrefs.SetInt("PasekGlodu", 200);
		PlayerPrefs.SetInt("Zywienie", 1);
		PlayerPrefs.SetFloat("Kolce", 0.5f);
		PlayerPrefs.SetInt("NajwyzszyPoziom", 9);
		Obiekt<PoczatkoweUstawienia>("Wstep", 0, 0);
		Host.Frame(0.02f);
		// Wstep writes its starting values over what was saved: PasekGlodu 200 becomes 60,
		// Zywienie 1 becomes 0, Kolce 0.5 becomes 0 and NajwyzszyPoziom 9 becomes 1. Touching it
		// loads level 1.
		var calkowite = new[] { "PasekGlodu", "RegeneracjaZdrowia", "Plujka", "SzalBersekera", "Trucizna", "Blyskawica", "Zywienie", "NajwyzszyPoziom" };
		Assert.Equal(new[] { 60, 30, 0, 0, 0, 0, 0, 1 }, calkowite.Select(PlayerPrefs.GetInt));
		Assert.Equal(new[] { 2f, 1, 0, 0 }, new[] { "PredkoscMaksymalna", "PredkoscObracania", "PasekZdrowia", "Kolce" }.Select(PlayerPrefs.GetFloat));
		Assert.Equal("1", Dotknij("Wstep"));
	}

	[Fact]
	public void EscapeZatrzymujeIWznawiaGre()
	{
		var panel = Graj(1);
		Klatki(0.1f);
		var kamera = Znajdz("Main Camera").transform.position;
		// The stub clears pressed keys at the end of every frame, so each Press counts for one
		// frame. The first Escape stops time and opens PowrotDoMenu 2 right of the camera and
		// PonowProbe 2 below it; the second restarts time and removes both.
		Host.Press(KeyCode.Escape);
		Klatki(0.02f);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(kamera.x + 2, Znajdz("PowrotDoMenu(Clone)").transform.position.x);
		Assert.Equal(kamera.y - 2, Znajdz("PonowProbe(Clone)").transform.position.y);
		Host.Press(KeyCode.Escape);
		Klatki(0.02f);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Znajdz("PowrotDoMenu(Clone)"));
		Assert.Null(Znajdz("PonowProbe(Clone)"));
		// After a win, Escape opens no retry window.
		panel.LevelWon();
		Host.Press(KeyCode.Escape);
		Klatki(0.02f);
		Assert.Null(Znajdz("PonowProbe(Clone)"));
	}

	[Fact]
	public void PonowProbeIPowrotDoMenu()
	{
		// Retry reloads level 7, and the menu window loads Menu.
		foreach (var (okno, scena) in new[] { ("PonowProbe(Clone)", "7"), ("PowrotDoMenu(Clone)", "Menu") })
		{
			Graj(7);
			Klatki(0.1f);
			Host.Press(KeyCode.Escape);
			Klatki(0.02f);
			Assert.Equal(scena, Dotknij(okno));
		}
	}

	[Fact]
	public void WygranaProwadziDoNastepnejSceny()
	{
		// From the win screen, level 1 leads to Wybor, level 2 to Edytor and level 50 to Koniec.
		// Calling OnMouseDown and then running a frame loads nothing; only a touch does.
		foreach (var (poziom, scena) in new[] { (1, "Wybor"), (2, "Edytor"), (50, "Koniec") })
		{
			Nowy();
			Poziom.Kamera();
			PlayerPrefs.SetInt("NajwyzszyPoziom", poziom);
			Obiekt<WygranaMapy>("Wygrales", 0, 0).OnMouseDown();
			Assert.Null(Klatki(0.02f));
			Assert.Equal(scena, Dotknij("Wygrales"));
		}
	}

	[Fact]
	public void KoniecGryWracaDoMenuPoCzterechSekundach()
	{
		Nowy();
		// Host.Frame scales every frame by timeScale, so time passes here only because KoniecGry
		// puts timeScale back to 1. It saves 51 and loads Menu between 3.9 s and 4.1 s.
		Time.timeScale = 0;
		new GameObject("Koniec").AddComponent<KoniecGry>();
		Assert.Null(Klatki(3.9f));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(51, PlayerPrefs.GetInt("NajwyzszyPoziom"));
		Assert.Equal("Menu", Klatki(0.2f));
	}
}
