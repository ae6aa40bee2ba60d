using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's texts in Turkish and English. The language is the one PlayerPrefs "DilSecenegi" names:
/// TURKISH, else ENGLISH. A key the table does not hold comes back as itself.
/// </summary>
public static class KALocalization {

	// key: { Turkish, English }
	static readonly Dictionary<string, string[]> metinler = new Dictionary<string, string[]> {
		{ "Seviye", new[] { "Seviye", "Level" } },
		{ "LevelAtladin", new[] { ". seviyeye ulastin!", "You reached level" } },
		{ "Toplandi", new[] { "toplandi", "collected" } },
		{ "UpgradeHatirlatma", new[] { "Yeni yetenek ve ozellik puanlarin var!", "You have new skill and talent points!" } },
		{ "KaybedilenAltin", new[] { "Kaybedilen altin", "Gold lost" } },
		{ "KaybedilenTecrube", new[] { "Kaybedilen tecrube", "Experience lost" } },
		{ "KaybedilenleriKurtar", new[] { "Kaybettiklerini geri kazan", "Recover your losses" } },
		{ "ManaPotBitmekUzereHatirlatma", new[] { "Mana iksirlerin bitmek uzere!", "Your mana potions are almost out!" } },
		{ "ManaPotBittiHatirlatma", new[] { "Mana iksirin kalmadi!", "You have no mana potions left!" } },
		{ "HealPotBitmekUzereHatirlatma", new[] { "Can iksirlerin bitmek uzere!", "Your heal potions are almost out!" } },
		{ "HealPotBittiHatirlatma", new[] { "Can iksirin kalmadi!", "You have no heal potions left!" } },
	};

	public static string Get(string key){
		string[] metin;
		if (!metinler.TryGetValue(key, out metin)){
			return key;
		}
		return PlayerPrefs.GetString("DilSecenegi") == "TURKISH" ? metin[0] : metin[1];
	}
}
