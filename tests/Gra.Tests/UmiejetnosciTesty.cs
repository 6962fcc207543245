/*
 * Each test builds a level without its panel, sets a skill level in PlayerPrefs, lets 5 frames
 * pass, taps the skill's button and then checks the effect through Klatki, where each second is 50
 * steps of 0.02 s. Wraca checks the cooldown cycle shared by the skills: button, collider and icon
 * hidden, the button back after a second wait and a further tap, and button and icon hidden again
 * within two frames of a pause. Ile renames every object it counts, so a later count sees only
 * objects spawned since.
 */
using UnityEngine;
using Xunit;
using static Swiat;

public class UmiejetnosciTesty
{
	// Poziom bez panelu z umiejętnością na najwyższym poziomie; palec na jej przycisku.
	static GameObject Uzyj(string klucz, int poziom, string grupa)
	{
		Graj(1, false);
		PlayerPrefs.SetInt(klucz, poziom);
		Klatki(0.1f);
		Dotknij(grupa + "/przycisk");
		return Znajdz(grupa + "/przycisk");
	}

	static void Wraca(GameObject przycisk, string grupa, float ukryty, float widoczny)
	{
		Klatki(ukryty);
		Assert.False(przycisk.renderer.enabled || przycisk.collider.enabled || Znajdz(grupa + "/ikonka").renderer.enabled);
		Dotknij(grupa + "/przycisk");
		Klatki(widoczny);
		Assert.True(przycisk.renderer.enabled && przycisk.collider.enabled && Znajdz(grupa + "/ikonka").renderer.enabled);
		PanelGry.pauza = true;
		Klatki(0.04f);
		Assert.False(przycisk.renderer.enabled || Znajdz(grupa + "/ikonka").renderer.enabled);
	}

	[Fact]
	public void PlujkaWypuszczaDziesiecChmur()
	{
		var przycisk = Uzyj("Plujka", 3, "Pluj");
		Klatki(0.2f);
		Assert.Equal(-0.5, Znajdz("Chmura(Clone)").transform.position.y, 3);
		Klatki(5);
		// Counting renames the ten clouds, so the count at the end of the test sees only clouds
		// spawned during the cooldown and expects none.
		Assert.Equal(10, Ile("Chmura(Clone)"));
		Wraca(przycisk, "Pluj", 18.5f, 1.5f);
		Assert.Equal(0, Ile("Chmura(Clone)"));
	}

	[Fact]
	public void SzalBersekeraWzmacniaNaSzescSekund()
	{
		var przycisk = Uzyj("SzalBersekera", 4, "SzalBersekera");
		var gracz = Znajdz("Gracz").GetComponent<KontrolaGracza>();
		Klatki(1);
		Assert.True(Znajdz("Gracz/SzalBersekera/1").collider.enabled);
		Assert.Equal((0f, 2, 2f), (gracz.glod, PrzyciskiPad.mnoznik, KontrolaGracza.smooth));
		Klatki(5.2f);
		Assert.Equal((0.5f, 1, 1f), (gracz.glod, PrzyciskiPad.mnoznik, KontrolaGracza.smooth));
		Assert.False(Znajdz("Gracz/SzalBersekera/1").collider.enabled);
		Wraca(przycisk, "SzalBersekera", 27, 2.5f);
	}

	[Fact]
	public void TruciznaStrzelaKwasem()
	{
		Graj(1, false);
		PlayerPrefs.SetInt("Trucizna", 5);
		Klatki(0.1f);
		Znajdz("Gracz").transform.rotation = Quaternion.Euler(0, 0, 90);
		Dotknij("Trucizna/przycisk");
		Klatki(0.4f);
		var kwas = Znajdz("Kwas(Clone)").transform;
		// With the player turned 90 degrees about z, the acid flies towards negative x, about 2
		// units in the first 0.5 s after the tap.
		Assert.InRange(kwas.position.x, -2.5f, -1.5f);
		Assert.Equal(90, kwas.eulerAngles.z, 1);
		Klatki(1.6f);
		Assert.Null(Znajdz("Kwas(Clone)"));
		Wraca(Znajdz("Trucizna/przycisk"), "Trucizna", 7.6f, 0.6f);
		// Wraca leaves the game paused, so the flag is cleared before the second shot.
		PanelGry.pauza = false;
		var wrog = Kula("Cialo", -3, 0);
		wrog.tag = "Wrog";
		wrog.transform.parent = new GameObject("Wrog").transform;
		Dotknij("Trucizna/przycisk");
		Klatki(1);
		// The acid destroys the enemy's parent, named Wrog, and is destroyed itself within 1 s.
		Assert.Null(Znajdz("Wrog"));
		Assert.Null(Znajdz("Kwas(Clone)"));
	}

	[Fact]
	public void BlyskawicaRaziWokolGracza()
	{
		var przycisk = Uzyj("Blyskawica", 6, "Blysk");
		int ile = 0;
		for (int i = 0; i < 150; i++)
		{
			Host.Frame(0.02f);
			var blysk = Znajdz("Blyskawica(Clone)");
			if (blysk) Assert.InRange(blysk.transform.position.y, -2.2f, 2.2f);
			// Counting renames each lightning, so across 150 frames (3 s) every strike is counted
			// once: 15 in total.
			ile += Ile("Blyskawica(Clone)");
		}
		Assert.Equal(15, ile);
		Wraca(przycisk, "Blysk", 25, 5);
	}

	[Fact]
	public void PorazenieZnikaIRaniRaz()
	{
		Graj(1, false);
		Klatki(0.1f);
		var prad = Obiekt<Porazenie>("Prad", 5, 0);
		prad.tag = "Prad";
		Obiekt<Porazenie>("Wrogi", 0, 0).tag = "BlyskawicaWrog";
		Klatki(0.14f);
		Assert.NotNull(Znajdz("Prad"));
		Assert.Null(Znajdz("Wrogi"));
		// Only the BlyskawicaWrog-tagged discharge at the player's position vanishes at once and
		// costs health; the Prad one at x = 5 lasts between 0.14 and 0.24 s.
		Assert.Equal(2, KontrolaGracza.pasekZdrowia);
		Klatki(0.1f);
		Assert.Null(Znajdz("Prad"));
	}
}
