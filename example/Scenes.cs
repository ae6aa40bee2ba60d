/*
 * Builds a fresh scene for a name in Levels and sets Application's level index and name to match.
 * The Models scene holds an Ani object and one root per model, each with a Mesh child holding idle
 * and run clips. The other scenes build a canvas of panels and a player whose OyuncuUI component
 * fields are filled by reflection with objects named after the fields. BuyuluKule adds a tower
 * spawner of thirty enemy prefabs and spawns the first; Realm1 and Realm2 add a wolf spawner with
 * two wolves.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes the way a Unity scene would hold them: the model scene for Ani, Realm1 and Realm2,
/// and the tower scene at level index 4, each with the player's OyuncuUI wired to its objects.
/// </summary>
public static class Scenes {
	/// <summary>The build order: a scene's index here is what Application.loadedLevel gives.</summary>
	public static readonly string[] Levels = { "MainMenu", "Models", "Realm1", "Realm2", "BuyuluKule" };

	public static readonly string[] Models = { "Aldabran", "Bat", "Beetle", "Butterfly", "Chicken", "Frog", "Maggot",
		"Monkey", "Mouse", "Noctiluca", "Rabbit", "Spider", "Tuatara", "Tupaia", "Weasel" };

	// Messages that OyuncuUI turns on and off; the ones with a text of their own in the scene carry it here.
	static readonly Dictionary<string, string> mesajlar = new Dictionary<string, string> {
		{ "PotBittiHatirlatmaText", "" }, { "UpgradeHatirlatmaText", "" }, { "GorevItemiToplandiText", "" },
		{ "SeviyeAtladinText", "" }, { "healPotCdPerdesi", "" }, { "manaPotCdPerdesi", "" },
		{ "UyariCanAzaldiText", "Your health is low: drink a heal potion!" },
		{ "CanZatenDoluText", "Health is already full" }, { "ManaZatenDoluText", "Mana is already full" },
		{ "CanPotuYokText", "No heal potion left" }, { "ManaPotuYokText", "No mana potion left" },
	};

	/// <summary>
	/// OyuncuUI fields with these names go on the death-menu panel; all other filled fields go on
	/// the game panel.
	/// </summary>
	static readonly string[] olumMenusu = { "KaybedilenAltinText", "KaybedilenTecrubeText", "olunceCikanYazi" };

	/// <summary>Builds the named scene as a new game; false for a scene it cannot build.</summary>
	public static bool Build(string name) {
		int index = Array.IndexOf(Levels, name);
		// MainMenu at index 0 and unknown names at -1 both fail here, so Build never makes the
		// main menu.
		if (index < 1) {
			return false;
		}
		// Reset comes first because each new GameObject adds itself to Engine's roots beside any
		// left from before.
		Engine.Reset();
		Application.loadedLevel = index;
		Application.loadedLevelName = name;
		if (name == "Models") {
			ModelSahnesi();
		} else {
			OyuncuSahnesi(name == "BuyuluKule");
		}
		return true;
	}

	static void ModelSahnesi() {
		Obj("Ani").AddComponent<Ani>();
		foreach (string model in Models) {
			// The model is the root and Mesh its child, so the host names the model by the
			// Animation's parent.
			Animation animasyon = Obj("Mesh", Obj(model)).AddComponent<Animation>();
			animasyon.clips.AddRange(new[] { "idle", "run" });
		}
	}

	static void OyuncuSahnesi(bool kule) {
		GameObject canvas = Obj("Canvas");
		GameObject oyunPaneli = Panel("GamePanel", canvas, true);
		GameObject olumMenusuPaneli = Panel("OlunceCikanMenu", canvas, false);
		GameObject yukleyici = Panel("RespawnLoaderPanel", canvas, false);
		// The loader bar is the Image at child 2 of the panel's child 2.
		GameObject[] parcalar = { Obj("Parca0", yukleyici), Obj("Parca1", yukleyici), Obj("Parca2", yukleyici) };
		Obj("BarParca0", parcalar[2]);
		Obj("BarParca1", parcalar[2]);
		Obj("Bar", parcalar[2]).AddComponent<Image>().fillAmount = 0;

		GameObject oyuncu = Obj("Oyuncu");
		OyuncuUI ui = oyuncu.AddComponent<OyuncuUI>();
		OyuncuMekanikleriUI mekanik = oyuncu.AddComponent<OyuncuMekanikleriUI>();
		oyuncu.AddComponent<SkillBuyuEfektiKontrol>();
		oyuncu.AddComponent<Animator>();
		Obj("Model", oyuncu);
		Obj("Silah", oyuncu);
		Obj("SeviyeSesi", oyuncu).AddComponent<AudioSource>();
		ui.skirmishModdaMi = kule;
		ui.GamePanel = oyunPaneli;
		ui.OlunceCikanMenu = olumMenusuPaneli;
		ui.RespawnLoaderPanel = yukleyici;
		ui.OyVerPanel = Panel("OyVerPanel", canvas, false);
		ui.sfxPotlar = new[] { new AudioClip { name = "ManaPotSesi" }, new AudioClip { name = "HealPotSesi" } };
		ui.seviyeAtlamaSesi = new AudioClip { name = "SeviyeAtlamaSesi" };
		// Prefab takes the effect out of the scene, so only its Instantiate copies are found and
		// updated.
		ui.HealPotEfekt = Engine.Prefab(Obj("HealPotEfekt"));
		ui.ManaPotEfekt = Engine.Prefab(Obj("ManaPotEfekt"));
		ui.HealPotAudioSourceSlotu = Obj("HealPotAudioSourceSlotu");
		ui.HealPotAudioSourceSlotu.AddComponent<AudioSource>();
		ui.ManaPotAudioSourceSlotu = Obj("ManaPotAudioSourceSlotu");
		ui.ManaPotAudioSourceSlotu.AddComponent<AudioSource>();
		ui.SELDENOAdMediationManager = Obj("SELDENOAdMediationManager");
		SELDENOAdMediationManager reklam = ui.SELDENOAdMediationManager.AddComponent<SELDENOAdMediationManager>();
		// The offer's image and text hang under the death menu, so they are active only while it
		// is.
		reklam.imgKaybedilenleriGeriKazan = Obj("imgKaybedilenleriGeriKazan", olumMenusuPaneli).AddComponent<Image>();
		reklam.txtKaybedilenleriGeriKazan = Obj("txtKaybedilenleriGeriKazan", olumMenusuPaneli).AddComponent<Text>();

		// Every other object field: an object named after it, on the game panel or the death menu.
		foreach (FieldInfo alan in typeof(OyuncuUI).GetFields()) {
			// Only null component-typed fields are filled, so those assigned above are kept;
			// GameObject and array fields are left alone.
			if (alan.GetValue(ui) == null && typeof(Component).IsAssignableFrom(alan.FieldType)) {
				GameObject o = Obj(alan.Name, Array.IndexOf(olumMenusu, alan.Name) >= 0 ? olumMenusuPaneli : oyunPaneli);
				Behaviour b = (Behaviour)o.AddComponent(alan.FieldType);
				// A field listed in mesajlar starts disabled and any other enabled. For example,
				// CanZatenDoluText starts disabled with its text set, while an unlisted Text keeps
				// the empty default because mesaj is null.
				b.enabled = !mesajlar.TryGetValue(alan.Name, out string mesaj);
				if (b is Text metin && mesaj != null) {
					metin.text = mesaj;
				}
				alan.SetValue(ui, b);
			}
		}
		ui.olunceCikanYazi.text = "You died";
		ui.PotBittiHatirlatmaText.gameObject.AddComponent<XTweenColor>().enabled = false;
		ui.UpgradeHatirlatmaText.gameObject.AddComponent<XTweenColor>().enabled = false;
		foreach (Image dugme in new[] { ui.SkillSecmeButonuYanipSonme, ui.StatButonuYanipSonme, ui.GenelMenuButonuYanipSonme, ui.BuyuluMarketYanipSonme }) {
			dugme.gameObject.AddComponent<XTweenScale>().enabled = false;
		}
		for (int i = 0; i < 2; i++) {
			Obj("CanAzaldiResmi" + i, ui.UyariCanAzaldiText.gameObject).AddComponent<Image>().enabled = false;
		}
		for (int i = 0; i < 7; i++) {
			// Six bar parts take child indexes 0 to 5 and MobAdi takes 6, the index the next line
			// uses for its Text.
			Obj(i < 6 ? "DusmanBariParca" + i : "MobAdi", ui.suAnkiDusmanCanBari.gameObject);
		}
		ui.suAnkiDusmanCanBari.transform.GetChild(6).gameObject.AddComponent<Text>();

		// Two points for each checkpoint: A_k at z 900 and B_k at z 1000.
		for (int k = 1; k <= 4; k++) {
			// For k = 1 the points are (-800, 20, 900) and (-800, 20, 1000); for k = 4, x is -500.
			typeof(OyuncuUI).GetField("CheckPointNoktalari_" + k).SetValue(ui,
				new[] { new Vector3(-900 + 100 * k, 20, 900), new Vector3(-900 + 100 * k, 20, 1000) });
		}

		mekanik.cdPerdeleri = new Image[2];
		mekanik.cdler = new Text[2];
		for (int i = 0; i < 2; i++) {
			mekanik.cdPerdeleri[i] = Obj("SkillCdPerdesi" + i, oyunPaneli).AddComponent<Image>();
			mekanik.cdler[i] = Obj("SkillCd" + i, oyunPaneli).AddComponent<Text>();
			mekanik.cdler[i].enabled = false;
		}
		mekanik.yoldaslar = new GameObject[3];
		// Companions 1 and 3 start with the player; 5 does not.
		int[] idler = { 1, 3, 5 };
		for (int i = 0; i < 3; i++) {
			mekanik.yoldaslar[i] = Obj("Yoldas" + idler[i]);
			mekanik.yoldaslar[i].AddComponent<NavMeshAgent>();
			Yoldas yoldas = mekanik.yoldaslar[i].AddComponent<Yoldas>();
			yoldas.yoldasID = idler[i];
			yoldas.oyuncuylaBirlikteMi = idler[i] != 5;
		}

		if (kule) {
			BuyuluKuleSpawner kuleSpawner = Obj("BuyuluKuleSpawner").AddComponent<BuyuluKuleSpawner>();
			kuleSpawner.mobAdlari = new string[30];
			kuleSpawner.moblar = new GameObject[30];
			for (int i = 0; i < 30; i++) {
				kuleSpawner.mobAdlari[i] = "KuleMob" + (i + 1);
				kuleSpawner.moblar[i] = Engine.Prefab(Obj(kuleSpawner.mobAdlari[i]));
				// Health grows by 100 a level: KuleMob1 has 100 and KuleMob30 has 3000.
				kuleSpawner.moblar[i].AddComponent<HasarVer>().azamiCan = 100 * (i + 1);
			}
			// With the default level 1 this makes a clone of KuleMob1 under the spawner at its
			// full health of 100.
			kuleSpawner.DusmanlariOlustur();
		} else {
			GameObject spawner = Obj("KurtSpawner");
			spawner.AddComponent<Spawner>().mobAdi = "Kurt";
			// Two wolves, Kurt1 and Kurt2, at full 200 health as children of the Spawner.
			for (int i = 1; i <= 2; i++) {
				HasarVer kurt = Obj("Kurt" + i, spawner).AddComponent<HasarVer>();
				kurt.azamiCan = 200;
				kurt.Can = 200;
			}
		}
	}

	static GameObject Panel(string name, GameObject canvas, bool acik) {
		GameObject panel = Obj(name, canvas);
		// A closed panel is inactive and placed at y 4000, so its texts are not printed and
		// GameObject.Find skips its objects.
		panel.transform.localPosition = new Vector3(0, acik ? 0 : 4000, 0);
		panel.SetActive(acik);
		return panel;
	}

	static GameObject Obj(string name, GameObject parent = null) {
		GameObject o = new GameObject(name);
		if (parent != null) {
			o.transform.SetParent(parent.transform);
		}
		return o;
	}
}
