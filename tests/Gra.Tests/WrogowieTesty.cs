/*
 * Enemy behaviour is checked in a level without its panel, where Cisza sets hunger to 0 and the
 * food bar to 30, so gains can be read off directly, e.g. 34 after swallowing a small enemy.
 * Enemies are prefabs copied into the scene by Wstaw; Wrog builds them as an AI with a child body
 * tagged Wrog. Other actors are bare spheres whose tag or name the scripts react to. Tests run
 * frames with Klatki (50 per second) and compare positions, angles, health and counts.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Swiat;

public class WrogowieTesty
{
	static void Cisza(int poziom = 1)
	{
		Graj(poziom, false);
		Klatki(0.1f);
		Znajdz("Gracz").GetComponent<KontrolaGracza>().glod = 0;
		KontrolaGracza.pasekZarcia = 30;
	}

	// Wróg jak w grze: AI z ciałem "Wrog" w dziecku.
	static AI Wrog(int zywienie, float wielkosc, float x, float y, float speed = 0, bool trigger = false)
	{
		// The template sits at the origin and Wstaw places its copy at (x, y); health 21, sight 4
		// and reward 10 are the values later checks count from.
		var ai = Obiekt<AI>("Wrog", 0, 0, trigger);
		(ai.zywienie, ai.wielkoscX, ai.wielkoscY, ai.speed, ai.smooth) = (zywienie, wielkosc, wielkosc, speed, 5);
		(ai.widocznosc, ai.zdrowie, ai.premia, ai.zjadanie, ai.mieso) = (4, 21, 10, 1, Pusty("Mieso"));
		var cialo = Kula("Cialo", 0, 0);
		cialo.tag = "Wrog";
		cialo.transform.parent = ai.transform;
		return Wstaw(ai, x, y);
	}

	/// <summary>
	/// eulerAngles.z lies in [0, 360), so InRange(0.9, 178.1) rules out facing +x (0), facing -x
	/// (180) and any downward angle.
	/// </summary>
	static float Kat(Component c) { return c.transform.eulerAngles.z; }

	[Fact]
	public void WrogWidziGraczaZBliska()
	{
		Cisza();
		Znajdz("Gracz").transform.rotation = Quaternion.Euler(0, 0, 90);
		var (duzy, maly, daleki) = (Wrog(0, 1.6f, 3, 0), Wrog(0, 0.6f, 0, -3), Wrog(0, 1.6f, 20, 0));
		Klatki(2);
		Assert.Equal(1.5, duzy.transform.localScale.x, 3);
		// Facing the player at the origin from x = 3 means 180; the small one at y = -3 turns to
		// 90, and the one at x = 20, beyond sight 4, must not face the player.
		Assert.Equal(180, Kat(duzy), 0);
		Assert.Equal(90, Kat(maly), 0);
		Assert.InRange(Kat(daleki), 0.9f, 178.1f);
		Cisza(5);
		var (niewidzacy, wMgle) = (Wrog(0, 1.6f, 3, 0), Wrog(0, 1.6f, 0, 1.8f));
		var mgla = Kula("Mgla", 0, 1.8f);
		mgla.tag = "Mgla";
		Klatki(2);
		// On level 5 the sight drops from 4 to 2, so the enemy at distance 3 no longer turns to
		// the player.
		Assert.Equal(2, niewidzacy.widocznosc);
		Assert.InRange(Kat(niewidzacy), 0.9f, 178.1f);
		Assert.InRange(Kat(wMgle), 0.9f, 178.1f);
		Object.Destroy(mgla);
		Klatki(1.5f);
		// Once the fog is gone the enemy above the player turns down to it (270) within 1.5 s.
		Assert.Equal(270, Kat(wMgle), 0);
	}

	[Fact]
	public void WrogTraciZdrowieIZostawiaMieso()
	{
		Cisza();
		var wrog = Wrog(1, 1.2f, 5, 0);
		Klatki(0.1f);
		// Health goes 21 → 11 → 11 → 10 → -10: a damage hit takes 10, an enemy hit right after it
		// changes nothing, the next one after a 0.5 s pause takes 1, and Prad takes 20 and kills.
		foreach (var (tag, zdrowie) in new[] { ("Obrazenia", 11), ("ObrazeniaWrog", 11), ("ObrazeniaWrog", 10), ("Prad", -10) })
		{
			// Only ObrazeniaWrog strikes are solid colliders; the others are triggers.
			var cios = Kula("Cios", 5, 0, tag != "ObrazeniaWrog");
			cios.tag = tag;
			Klatki(0.06f);
			Object.Destroy(cios);
			Assert.Equal(zdrowie, wrog.zdrowie);
			if (tag != "Obrazenia") Klatki(0.5f);
		}
		Assert.False(wrog);
		Assert.Equal(3, Ile("Mieso(Clone)"));
	}

	[Fact]
	public void WrogOszolomionyIZjadanyPrzezInnych()
	{
		Cisza();
		var oszolomiony = Wrog(1, 1.2f, -5, 0, 1);
		Kula("Prad", -5, 0).tag = "Prad";
		var zjadany = Wrog(1, 1.2f, 0, -5);
		Kula("Inny", 0, -5).tag = "Wrog";
		Klatki(0.9f);
		// The enemy beside another Wrog-tagged body survives 0.9 s but is gone by 1.2 s, and being
		// eaten drops no meat.
		Assert.True(zjadany);
		Klatki(0.3f);
		Assert.False(zjadany);
		Assert.Equal(0, Ile("Mieso(Clone)"));
		Klatki(2.7f);
		// Stunned by Prad, the enemy with speed 1 has neither moved nor turned 3.9 s in, and turns
		// within the next 0.5 s.
		Assert.Equal((0f, -5f), (Kat(oszolomiony), oszolomiony.transform.position.x));
		Klatki(0.5f);
		Assert.NotEqual(0, Kat(oszolomiony));
	}

	[Fact]
	public void WrogowieJedzaIGraczJeZje()
	{
		Cisza();
		var maly = Wrog(0, 0.5f, -0.85f, 0.52f);
		var duzy = Wrog(0, 2.1f, 0, -1.3f, 0, true);
		var (roslinozerca, krowa, lowca) = (Wrog(2, 1.2f, 5, 5), Wrog(1, 1.2f, -5, 5), Wrog(5, 1.2f, 5, -5));
		var lisc = Kula("Lisc", 5, 5);
		var trawa = Kula("Trawa", -5, 5, false);
		lisc.tag = trawa.tag = "Roslina";
		var ofiara = Kula("Ofiara", 5, -5);
		ofiara.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		Klatki(0.06f);
		// Three frames are enough for the player to swallow the small enemy at its mouth point:
		// food 30 → 34, scale 1.008; the big trigger enemy touching the player costs health.
		Assert.False(maly);
		Assert.Equal(34, KontrolaGracza.pasekZarcia, 3);
		Assert.Equal(1.008, Znajdz("Gracz").transform.localScale.x, 3);
		Assert.Equal(2, KontrolaGracza.pasekZdrowia);
		// Leaf, solid grass and a half-size prey are eaten by the enemies with zywienie 2, 1 and 5
		// beside them, and the hunter's speed becomes 4/3.
		Assert.Equal(new[] { false, false, false }, new[] { lisc, trawa, ofiara }.Select(g => (bool)g));
		Assert.Equal(4 / 3f, lowca.speed, 3);
		Object.Destroy(Znajdz("Gracz"));
		lowca.transform.rotation = Quaternion.Euler(0, 0, 270);
		Klatki(1);
		// With the player destroyed, the hunter turned to 270 must still leave that angle within 1
		// s.
		Assert.InRange(Kat(lowca), 0.9f, 178.1f);
	}

	[Fact]
	public void ZdobyczPodazaIJestZjadana()
	{
		Cisza();
		Znajdz("Gracz").transform.rotation = Quaternion.Euler(0, 0, 90);
		WytyczanieDrogi Zdobycz(float x, float y)
		{
			var z = Maly<WytyczanieDrogi>("Zdobycz");
			(z.speed, z.smooth, z.premia, z.mieso) = (1, 5, 8, Pusty("Mieso"));
			return Wstaw(z, x, y);
		}
		// Prey spots: out of range, near, at the mouth point, on Prad and on a Wrog-tagged body.
		var (daleka, bliska, zjedzona, razona, wzieta) = (Zdobycz(20, 0), Zdobycz(1.5f, -1.5f), Zdobycz(-0.52f, -0.85f), Zdobycz(5, 5), Zdobycz(-5, 5));
		Kula("Prad", 5, 5).tag = "Prad";
		Kula("Wrog", -5, 5).tag = "Wrog";
		Klatki(2);
		Assert.InRange(Kat(daleka), 0.9f, 178.1f);
		Assert.Equal(90, Kat(bliska), 1);
		// The near prey turns to 90 and moves at its speed 1 towards negative x.
		Assert.Equal(-1, bliska.rigidbody.velocity.x, 3);
		Assert.Equal(new[] { false, false, false }, new[] { zjedzona, razona, wzieta }.Select(z => (bool)z));
		// The eaten prey's premia 8 raises food 30 → 38 and the player's scale to 1.01.
		Assert.Equal(38, KontrolaGracza.pasekZarcia, 3);
		Assert.Equal(1.01, Znajdz("Gracz").transform.localScale.x, 3);
		Assert.NotNull(Znajdz("Mieso(Clone)"));
	}

	[Fact]
	public void PiranieGoniaIGryza()
	{
		Cisza();
		var wzor = Obiekt<PogonPiranie>("Pirania", 0, 0);
		(wzor.speed, wzor.smooth) = (1, 5);
		// Both piranhas are copies of one template; the biter at (0, 0.3) overlaps the player and
		// speed 0 keeps it in place.
		var (gryzaca, goniaca) = (Wstaw(wzor, 0, 0.3f), Wstaw(wzor, 5, 0));
		gryzaca.speed = 0;
		var ryba = Kula("Ryba", 5, 0);
		Klatki(0.5f);
		Assert.True(goniaca.rigidbody.velocity.x < -0.9f);
		// Within 0.5 s the biter flips to scale x = -1, the chaser eats the sphere at its start
		// and the first bite costs health.
		Assert.Equal(-1, gryzaca.transform.localScale.x);
		Assert.False(ryba);
		Assert.Equal(2, KontrolaGracza.pasekZdrowia);
		Klatki(1.4f);
		Assert.Equal(2, KontrolaGracza.pasekZdrowia);
		Klatki(0.3f);
		// The second bite comes only between 1.9 and 2.2 s after the start.
		Assert.Equal(1, KontrolaGracza.pasekZdrowia);
		Object.Destroy(gryzaca.gameObject);
		Znajdz("Gracz").transform.position = new Vector3(0, 5, 0);
		Kula("Strefa", 0, 5).AddComponent<ZatrzymywaniePiranii>();
		Klatki(0.1f);
		float kat = Kat(goniaca);
		Klatki(1.5f);
		// In the ZatrzymywaniePiranii zone the static flag is set and the chaser's angle stops
		// changing; Nowy resets the flag for the next test.
		Assert.True(PogonPiranie.zatrzymane);
		Assert.Equal(kat, Kat(goniaca));
	}

	[Fact]
	public void PlujacyWrogPlujeZBliska()
	{
		Cisza();
		var wzor = Obiekt<WykrywanieGracza>("Plujacy", 0, 0);
		wzor.chmura = Pusty("Chmura");
		Wstaw(wzor, 2.5f, 0);
		Wstaw(wzor, 5, 0);
		Klatki(3);
		// Spitters at 2.5 and 5 from the player: five clouds in 3 s, none in the next 9 s, then
		// one within 0.8 s; Ile renames each counted cloud, so every count covers only its own
		// span.
		Assert.Equal(5, Ile("Chmura(Clone)"));
		Klatki(9);
		Assert.Equal(0, Ile("Chmura(Clone)"));
		Klatki(0.8f);
		Assert.Equal(1, Ile("Chmura(Clone)"));
	}

	[Fact]
	public void KwasWrogaLeciIRani()
	{
		Cisza();
		var kwas = Obiekt<LotWrogiegoKwasu>("Kwas", 0, 0);
		((SphereCollider)kwas.collider).radius = 0.1f;
		Host.Prefab(kwas.gameObject);
		var wzor = Obiekt<KwasWrog>("Strzelec", 0, 0);
		(wzor.kwas, wzor.transform.localScale) = (kwas.gameObject, new Vector3(2, 2, 1));
		// Both shooters face negative x: the one at x = 3 towards the player, the one at x = -5
		// away from it.
		foreach (var x in new[] { 3f, -5f }) Wstaw(wzor, x, 0).transform.rotation = Quaternion.Euler(0, 0, 180);
		Klatki(1.5f);
		Assert.NotNull(Znajdz("Kwas(Clone)"));
		Assert.Equal(2, KontrolaGracza.pasekZdrowia);
		// The acid hits the player within 1.5 s, is scaled to 0.3 and is gone 0.8 s later; within
		// 3 more s two new ones exist.
		Assert.Equal(0.3, Znajdz("Kwas(Clone)").transform.localScale.x, 3);
		Klatki(0.8f);
		Assert.Null(Znajdz("Kwas(Clone)"));
		Klatki(3);
		Assert.Equal(2, Ile("Kwas(Clone)"));
	}

	[Fact]
	public void ElektrycznyWrogRaziNaPrzemian()
	{
		// Nowy alone builds no level and no player; the discharge runs on its own.
		Nowy();
		var wzor = Obiekt<RozladowanieWrog>("Elektryczny", 0, 0);
		(wzor.blyskawica, wzor.transform.localScale) = (Pusty("Blysk"), new Vector3(2, 2, 1));
		Wstaw(wzor, 5, 0);
		Klatki(0.02f);
		var pierwszy = Znajdz("Blysk(Clone)").transform.position;
		// Renaming the first flash lets the next lookup find only a later one, which must appear
		// on the other side of x = 5 within 0.32 s.
		Ile("Blysk(Clone)");
		Klatki(0.32f);
		Assert.True(pierwszy.x > 5.4f && Znajdz("Blysk(Clone)").transform.position.x < 4.6f);
		var skala = Znajdz("Blysk(Clone)").transform.localScale;
		Assert.InRange(skala.x, 0.2f, 0.4f);
		// Flash height is five times its width of 0.2–0.4.
		Assert.Equal(5 * skala.x, skala.y, 3);
	}

	[Fact]
	public void TworzeniePodObiektowRodziIPochlania()
	{
		Cisza();
		var wzor = Obiekt<TworzeniePodObiektow>("Matka", 0, 0);
		wzor.dziecko = Pusty("Dziecko");
		Wstaw(wzor, 5, 0);
		var ofiara = Kula("Ofiara", 5.3f, 0);
		var bariera = Kula("Bariera", 4.7f, 0);
		bariera.tag = "Bariera";
		Klatki(0.55f);
		// In 0.55 s the mother spawns five children within 0.4 of itself and absorbs the sphere at
		// x = 5.3 while the Bariera-tagged one stays.
		Assert.InRange(Znajdz("Dziecko(Clone)").transform.position.x, 4.6f, 5.4f);
		Assert.Equal(5, Ile("Dziecko(Clone)"));
		Assert.Equal((false, true), ((bool)ofiara, (bool)bariera));
		// A second copy at the player's position ends the game within two frames.
		Wstaw(wzor, 0, 0);
		Klatki(0.04f);
		Assert.True(PanelGry.gameOver);
	}

	[Fact]
	public void KolceWysuwajaSieIRania()
	{
		Cisza();
		var jez = Wrog(3, 1.1f, 5, 0);
		var kolce = Obiekt<Kolce>("Kolce", 5, 0);
		(kolce.rodzic, jez.kolec) = (jez.transform, kolce.gameObject);
		Klatki(0.9f);
		// Spikes start retracted: collider off and at the enemy's x.
		Assert.Equal((false, 5f), (kolce.collider.enabled, kolce.transform.position.x));
		jez.transform.position = new Vector3(0, -0.9f, 0);
		Klatki(0.1f);
		// Touching the player with retracted spikes leaves health at 3.
		Assert.Equal(3, KontrolaGracza.pasekZdrowia);
		jez.transform.position = new Vector3(5, 0, 0);
		Klatki(2);
		Assert.True(kolce.collider.enabled);
		// Extended spikes sit 0.5 × 0.72 × 3.8 = 1.368 to the right of the enemy, at 6.368, and
		// now cost health.
		Assert.Equal(5 + 0.5 * 0.72 * 3.8, kolce.transform.position.x, 3);
		jez.transform.position = new Vector3(0, -0.9f, 0);
		Klatki(0.1f);
		Assert.Equal(2, KontrolaGracza.pasekZdrowia);
	}

	[Fact]
	public void SzczekiGryzaGdyCosWpada()
	{
		Cisza();
		var szczeka = Znajdz("Gracz/SzczekaL");
		szczeka.AddComponent<RuszaniePaszczy>();
		szczeka.AddComponent<AudioSource>();
		Klatki(0.02f);
		Kula("Lisc", -0.85f, 0.52f).tag = "Roslina";
		// A Roslina-tagged leaf at the mouth point does not close the jaw; the untagged sphere
		// next does.
		Klatki(0.04f);
		Assert.True(szczeka.renderer.enabled);
		Kula("Kasek", -0.85f, 0.52f);
		Klatki(0.04f);
		Assert.Equal((false, true, true), (szczeka.renderer.enabled, Znajdz("Gracz/SzczekaL2").renderer.enabled, szczeka.audio.isPlaying));
		Klatki(0.7f);
		// The jaw shows its closed frame and plays sound, then reopens within 0.7 s.
		Assert.Equal((true, false), (szczeka.renderer.enabled, Znajdz("Gracz/SzczekaL2").renderer.enabled));

		var wrog = Obiekt<RuszanieSzczeki>("Szczeki", 0, 0);
		wrog.gameObject.AddComponent<AudioSource>();
		var s = Enumerable.Range(0, 8).Select(i => Kula("Szczeka" + i, 9, 9)).ToArray();
		(wrog.szczekaL, wrog.szczekaL2, wrog.szczekaL3, wrog.szczekaL4) = (s[0], s[1], s[2], s[3]);
		(wrog.szczekaP, wrog.szczekaP2, wrog.szczekaP3, wrog.szczekaP4) = (s[4], s[5], s[6], s[7]);
		Klatki(0.04f);
		// Within two frames the first left jaw is hidden, the second shown and the sound plays.
		Assert.Equal((false, true, true), (s[0].renderer.enabled, s[1].renderer.enabled, wrog.audio.isPlaying));
	}

	[Fact]
	public void MackaIPletwaPoruszajaSie()
	{
		Cisza();
		Klatki(1);
		var macka = Obiekt<PoruszanieMacka>("Macka", 5, 5);
		macka.gameObject.AddComponent<AudioSource>();
		var pletwa = Obiekt<RuchPletwy>("Pletwa", -5, -5);
		(pletwa.speed, pletwa.rodzaj) = (1, 1);
		Kula("Kamien", 5, 5);
		// An untagged stone starts no sound; the fin swings, at 350 after 0.1 s and 10 after 0.3 s
		// more.
		Klatki(0.1f);
		Assert.False(macka.audio.isPlaying);
		Assert.Equal(350, Kat(pletwa), 1);
		Kula("Lisc", 5, 5).tag = "Roslina";
		Klatki(0.3f);
		// A Roslina-tagged leaf starts the tentacle's looping sound, which has stopped 0.5 s
		// later.
		Assert.True(macka.audio.isPlaying && macka.audio.loop);
		Assert.Equal(10, Kat(pletwa), 1);
		Klatki(0.5f);
		Assert.False(macka.audio.isPlaying);
	}

	[Fact]
	public void SwiatWokolPoziomu()
	{
		Cisza();
		var specjalne = new GameObject("Specjalne").AddComponent<ObiektySpecjalne>();
		(specjalne.obiekt, specjalne.gracz, specjalne.czas, specjalne.liczba) = (Pusty("Glaz"), Znajdz("Gracz"), 1, 1);
		var mgly = new[] { Obiekt<OgraniczenieWidocznosci>("Mgla", 5, 5), Obiekt<OgraniczenieWidocznosci>("Mgla", -5, 5) };
		mgly[1].liczba = 1;
		var granica = Obiekt<NiszczenieObiektowOpuszczajacych>("Granica", 5, -5);
		var sciana = Obiekt<NiszczenieObiektowOpuszczajacych>("Sciana", -5, -5, false);
		var (kamien, meta, kloc) = (Kula("Kamien", 5, -5), Kula("Meta", 5, -5), Kula("Kloc", -5, -5, false));
		meta.tag = "Finish";
		int ile = PanelGry.iloscObiektow;
		Klatki(0.02f);
		var glaz = Znajdz("Glaz(Clone)").transform.position;
		// The first boulder lands on the edge of the rectangle |x| ≤ 9, |y| ≤ 6, and the template
		// gets a uniform scale of 1.4–2.8.
		Assert.True(System.Math.Abs(glaz.x) == 9 || System.Math.Abs(glaz.y) == 6);
		var skala = specjalne.obiekt.transform.localScale;
		Assert.InRange(skala.x, 1.4f, 2.8f);
		Assert.Equal(skala.x, skala.y);
		// The trigger border destroys the plain stone but spares the Finish-tagged one, the solid
		// wall destroys the solid block, and the two removals lower the object counter by 2.
		Assert.Equal(new[] { false, true, false }, new[] { kamien, meta, kloc }.Select(g => (bool)g));
		Assert.Equal(ile - 2, PanelGry.iloscObiektow);
		Assert.Equal(1.025, mgly[0].transform.localScale.x, 3);
		Klatki(1.04f);
		// About 1 s after the first boulder a second one exists.
		Assert.Equal(2, Ile("Glaz(Clone)"));
		Klatki(1.1f);
		// The fog with liczba 1 is gone by about 2.2 s, the other by about 5.2 s.
		Assert.Equal((true, false), ((bool)mgly[0], (bool)mgly[1]));
		Klatki(3);
		Assert.False(mgly[0]);
	}
}
