/*
 * Tests for eating and for what the food pieces do. Each case starts a level through Gracz, places
 * copies of a food object with Wstaw at chosen points, and runs short frames. It then checks the
 * food bar, the player's scale, the object count and which copies still exist. Dead objects are
 * built by Martwy, and their liczba chooses what they do.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Swiat;

public class JedzenieTesty
{
	// Poziom bez panelu, z paskiem głodu stojącym na 30.
	static Transform Gracz(int poziom, int zywienie)
	{
		// Zywienie is saved after Graj but before any frame runs, which is early enough for the
		// chosen diet to apply.
		Graj(poziom, false);
		PlayerPrefs.SetInt("Zywienie", zywienie);
		Klatki(0.1f);
		Znajdz("Gracz").GetComponent<KontrolaGracza>().glod = 0;
		KontrolaGracza.pasekZarcia = 30;
		return Znajdz("Gracz").transform;
	}

	[Fact]
	public void MiesoDryfujeIJestZjadane()
	{
		var gracz = Gracz(1, 0);
		var mieso = Maly<Mieso>("Mieso");
		mieso.premia = 5;
		var dryf = Wstaw(mieso, 4, 0);
		// Meat placed at (4, 0) has drifted to y ≈ 0.5 after one second.
		Klatki(1);
		Assert.Equal(0.5, dryf.transform.position.y, 1);
		// Each case gives the bar and scale before, the saved top level, and the bar and scale
		// after eating. At 30 and scale 1 a piece worth 5 gives 35 and 1.01. At 70 and 1.6 the
		// piece is still eaten but nothing grows. At level 50 the scale of 1.6 still grows to
		// 1.61.
		foreach (var (pasek, skala, poziom, pasekPo, skalaPo) in new[] { (30f, 1f, 1, 35f, 1.01f), (70, 1.6f, 1, 70, 1.6f), (30, 1.6f, 50, 35, 1.61f) })
		{
			KontrolaGracza.pasekZarcia = pasek;
			gracz.localScale = new Vector3(skala, skala, 1);
			PlayerPrefs.SetInt("NajwyzszyPoziom", poziom);
			int ile = PanelGry.iloscObiektow;
			// The piece's position scales with the player; for s = 1 it is (−0.85, 0.52), and for
			// s = 1.6 it is (−1.12, 0.832).
			var zjadane = Wstaw(mieso, -0.45f * skala - 0.4f, 0.52f * skala);
			Klatki(0.06f);
			Assert.False(zjadane);
			Assert.Equal(ile - 1, PanelGry.iloscObiektow);
			Assert.Equal(pasekPo, KontrolaGracza.pasekZarcia, 3);
			Assert.Equal(skalaPo, gracz.localScale.x, 3);
		}
		// Meat on an enemy is taken, while meat on a barrier stays.
		Kula("Wrog", 5, 3).tag = "Wrog";
		Kula("Bariera", -5, 3).tag = "Bariera";
		var (wziete, zostaje) = (Wstaw(mieso, 5, 3), Wstaw(mieso, -5, 3));
		Klatki(0.06f);
		Assert.Equal((false, true), ((bool)wziete, (bool)zostaje));
	}

	[Fact]
	public void RoslinyJadalneOdSwojegoPoziomu()
	{
		var gracz = Gracz(16, 1);
		Roslina Czesc(int liczba, float x, float y)
		{
			var roslina = Maly<Roslina>("Czesc" + liczba);
			(roslina.liczba, roslina.premia, roslina.speed) = (liczba, 20, 1);
			return Wstaw(roslina, x, y);
		}
		// At level 16 with the plant diet, part 0 over the player is eaten: the bar goes to 35 and
		// the scale to 1 + 5/600. Part 3 at the same spot is left alone.
		var nasiono = Czesc(0, 0, 0.9f);
		Klatki(0.06f);
		Assert.False(nasiono);
		Assert.Equal(35, KontrolaGracza.pasekZarcia, 3);
		Assert.Equal(1 + 5 / 600f, gracz.localScale.x, 3);
		var rdzen = Czesc(3, 0, 0.9f);
		Klatki(0.06f);
		Assert.True(rdzen);
		Object.Destroy(rdzen.gameObject);
		// Part 4 hangs under a Lodyga object.
		Czesc(4, 0, 0.9f).transform.parent = new GameObject("Lodyga").transform;
		var lodyga = Czesc(2, 5, 0);
		// After a second Lodyga is gone. Part 2 has shrunk to 0.5 and moved about one unit from
		// (5, 0), with a squared distance between 0.8 and 1.01.
		Klatki(1);
		Assert.Null(Znajdz("Lodyga"));
		Assert.Equal(0.5, lodyga.transform.localScale.x, 3);
		var droga = lodyga.transform.position - new Vector3(5, 0, 0);
		Assert.InRange(droga.x * droga.x + droga.y * droga.y, 0.8f, 1.01f);
	}

	/// <summary>
	/// Builds dead object number liczba, worth 10, with a 0.2 radius collider that is a trigger
	/// unless asked otherwise and with empty Bakteria and Mieso objects, then places a copy at (x,
	/// y).
	/// </summary>
	static DrogaObiektyMartwe Martwy(int liczba, float x, float y, bool trigger = true)
	{
		var martwy = Obiekt<DrogaObiektyMartwe>("Martwy" + liczba, 0, 0, trigger);
		((SphereCollider)martwy.collider).radius = 0.2f;
		(martwy.liczba, martwy.premia, martwy.speed, martwy.bakteria, martwy.mieso) = (liczba, 10, 1, Pusty("Bakteria"), Pusty("Mieso"));
		return Wstaw(martwy, x, y);
	}

	[Fact]
	public void MartweObiektyKarmiaRoslinozerce()
	{
		var gracz = Gracz(1, 1);
		// A plant eater at bar 30 eats it and gets 40 and scale 1.02.
		var pokarm = Martwy(1, 0, 0.9f);
		Klatki(0.06f);
		Assert.False(pokarm);
		Assert.Equal((40, 1.02), (KontrolaGracza.pasekZarcia, System.Math.Round(gracz.localScale.x, 3)));
		// Beside an enemy of scale 0.5, object 1 is taken and object 0 stays; once the enemy
		// reaches scale 0.7, object 0 is taken too.
		var wrog = Kula("Wrog", 5, 5);
		wrog.tag = "Wrog";
		wrog.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		var (zero, jeden) = (Martwy(0, 5, 5), Martwy(1, 5, 5));
		Klatki(0.06f);
		Assert.Equal((true, false), ((bool)zero, (bool)jeden));
		wrog.transform.localScale = new Vector3(0.7f, 0.7f, 1);
		zero = Martwy(0, 5, 5);
		Klatki(0.06f);
		Assert.False(zero);
		// At level 50 with the player at scale 2.5, a new object's premia becomes 22.5 while its
		// scale stays 1.
		PlayerPrefs.SetInt("NajwyzszyPoziom", 50);
		gracz.localScale = new Vector3(2.5f, 2.5f, 1);
		var duzy = Martwy(1, 9, -9);
		Klatki(0.02f);
		Assert.Equal((22.5, 1), (System.Math.Round(duzy.premia, 3), System.Math.Round(duzy.transform.localScale.x, 3)));
	}

	[Fact]
	public void MartweObiektyRozpadajaSieISkrecaja()
	{
		Gracz(1, 0);
		// The fixed seed makes the eight pieces break up the same way on every run when they hit
		// the damage-tagged sphere. Bakteria and Mieso copies appear, and the player's Jama sound
		// plays.
		Random.seed = 1;
		Kula("Kolec", 5, 0).tag = "Obrazenia";
		var trafione = Enumerable.Range(0, 8).Select(i => Martwy(0, 5, 0)).ToArray();
		Klatki(0.06f);
		Assert.DoesNotContain(true, trafione.Select(t => (bool)t));
		Assert.NotNull(Znajdz("Bakteria(Clone)"));
		Assert.NotNull(Znajdz("Mieso(Clone)"));
		Assert.True(Znajdz("Gracz/Jama").audio.isPlaying);
		// Object 2 keeps its angle from 1 s to 4.8 s, has turned by 5.2 s, and turns again as soon
		// as a barrier sits on it.
		var wir = Martwy(2, -5, 0);
		Klatki(1);
		float kat = wir.transform.eulerAngles.z;
		Klatki(3.8f);
		Assert.Equal(kat, wir.transform.eulerAngles.z);
		Klatki(0.4f);
		// The first argument is read before the assignment, so the old angle is compared with the
		// new one and the new one is kept for the next check.
		Assert.NotEqual(kat, kat = wir.transform.eulerAngles.z);
		Kula("Bariera", wir.transform.position.x, wir.transform.position.y).tag = "Bariera";
		Klatki(0.06f);
		Assert.NotEqual(kat, wir.transform.eulerAngles.z);
	}

	[Fact]
	public void MartweObiektyNiszczaIZamrazaja()
	{
		Gracz(1, 0);
		// Solid object 7 destroys the sphere under it but not the barrier, and placed on the
		// player it ends the game.
		var ofiara = Kula("Ofiara", 5, 0, false);
		var bariera = Kula("Bariera", -5, 0, false);
		bariera.tag = "Bariera";
		Martwy(7, 5, 0, false);
		Martwy(7, -5, 0, false);
		Klatki(0.06f);
		Assert.Equal((false, true), ((bool)ofiara, (bool)bariera));
		Martwy(7, 0, 0, false);
		Klatki(0.06f);
		Assert.True(PanelGry.gameOver);
		Assert.Null(Znajdz("Gracz"));

		Gracz(1, 0);
		// Object 8 freezes the player with the lod sprite shown; the player is still frozen at 1.9
		// s and free by 2.1 s.
		Martwy(8, 0, 0, false);
		Klatki(1.9f);
		Assert.True(KontrolaGracza.zamrozony && Znajdz("Gracz/lod").renderer.enabled);
		Klatki(0.2f);
		Assert.False(KontrolaGracza.zamrozony || Znajdz("Gracz/lod").renderer.enabled);
	}

	[Fact]
	public void BakteriaZostawiaJednaZTrzech()
	{
		Nowy();
		var bakteria = Obiekt<Bakterie>("Bakteria", 0, 0);
		(bakteria.czerwona, bakteria.niebieska, bakteria.zielona) = (Pusty("Czerwona"), Pusty("Niebieska"), Pusty("Zielona"));
		Wstaw(bakteria, 2, 3);
		Host.Frame(0.02f);
		// Exactly one coloured copy remains, at the bacterium's y of 3, and the bacterium's own
		// copy is gone.
		var kolory = new[] { "Czerwona", "Niebieska", "Zielona" }.Select(n => Znajdz(n + "(Clone)")).Where(g => g != null);
		Assert.Equal(3, Assert.Single(kolory).transform.position.y);
		Assert.Null(Znajdz("Bakteria(Clone)"));
	}

	[Fact]
	public void ZamrazanieNaDwieSekundy()
	{
		Gracz(1, 0);
		Wstaw(Obiekt<Zamrazanie>("Lod", 0, 0, false), 0, 0);
		// Still frozen at 1.9 s and free by 2.1 s.
		Klatki(1.9f);
		Assert.True(KontrolaGracza.zamrozony);
		Klatki(0.2f);
		Assert.False(KontrolaGracza.zamrozony);
	}

	[Fact]
	public void DzwiekZarciaGdyDotykaGracz()
	{
		Gracz(1, 0);
		var dzwiek = Obiekt<DzwiekZarcia>("Dzwiek", 0, 0);
		dzwiek.gameObject.AddComponent<AudioSource>();
		// The sound plays only for the copy placed on the player.
		var (daleko, blisko) = (Wstaw(dzwiek, 5, 0), Wstaw(dzwiek, 0, 0));
		Klatki(0.04f);
		Assert.Equal((false, true), (daleko.audio.isPlaying, blisko.audio.isPlaying));
	}
}
