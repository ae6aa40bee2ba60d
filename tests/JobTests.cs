using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each job in JOBS.md, then the rules they rest on. Each builds a scene with example/'s
/// Scenes and plays it through the stand-in's frame loop, starting from cleared PlayerPrefs.
/// </summary>
public class JobTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so every test begins with empty PlayerPrefs.
	/// </summary>
	public JobTests() { PlayerPrefs.DeleteAll(); }

	/// <summary>
	/// The player object is named Oyuncu; the other HUD and mechanics lookups below go through this
	/// one.
	/// </summary>
	static OyuncuUI Ui => GameObject.Find("Oyuncu").GetComponent<OyuncuUI>();
	static OyuncuMekanikleriUI Mekanik => Ui.GetComponent<OyuncuMekanikleriUI>();
	static Yoldas Yoldas(int id) => GameObject.Find("Yoldas" + id).GetComponent<Yoldas>();
	static BuyuluKuleSpawner Kule => Object.FindObjectOfType<BuyuluKuleSpawner>();

	/// <summary>
	/// The single Frame gives the scene's components a first update, so loaded values and positions
	/// are in place when the caller reads them.
	/// </summary>
	static OyuncuUI Start(string scene = "Realm1") {
		Scenes.Build(scene);
		Engine.Frame();
		return Ui;
	}

	/// <summary>The text an object shows, or null while it is hidden.</summary>
	static string Shown(string name) {
		// First throws if no object has this name, so a misspelt name fails the test instead of
		// returning null.
		GameObject o = Engine.Objects().First(g => g.name == name);
		Text text = o.GetComponent<Text>();
		// Null covers both an inactive object or parent and a disabled Text, which is how the
		// tests tell a message is gone.
		return o.activeInHierarchy && text.enabled ? text.text : null;
	}

	/// <summary>
	/// Zero health on its own is enough; the frame that follows brings up the death menu and
	/// applies the losses.
	/// </summary>
	static void Die() {
		Ui.OyuncuCani = 0;
		Engine.Frame();
	}

	// Job 1
	[Fact]
	public void IdleAndRunButtonsSwitchEveryModel() {
		// The Models scene builds the models listed in Scenes.Models, and each one's animation
		// sits on a child named Mesh.
		Scenes.Build("Models");
		Engine.Click(20, 20);
		Assert.All(Scenes.Models, m => Assert.Equal("idle", GameObject.Find(m).transform.Find("Mesh").gameObject.animation.playing));
		// After the clicks at (20, 80) and (200, 300), every model is expected to be playing run.
		Engine.Click(20, 80);
		Engine.Click(200, 300);
		Assert.All(Scenes.Models, m => Assert.Equal("run", GameObject.Find(m).transform.Find("Mesh").gameObject.animation.playing));
	}

	// Job 2
	[Fact]
	public void StartRestoresTheSavedGame() {
		// Saved values are written before Start so the scene loads them on its first frame.
		ObscuredPrefs.SetInt("SkorInt", 5000);
		ObscuredPrefs.SetInt("OyuncuTecrubesi", 40);
		ObscuredPrefs.SetInt("OyuncuLeveli", 3);
		ObscuredPrefs.SetInt("HealPotMiktari", 4);
		ObscuredPrefs.SetInt("ManaPotMiktari", 6);
		PlayerPrefs.SetFloat("OyuncuKonumuX", 1);
		PlayerPrefs.SetFloat("OyuncuKonumuY", 2);
		PlayerPrefs.SetFloat("OyuncuKonumuZ", 3);
		OyuncuUI ui = Start();
		// The level 3 threshold shows as 1200, and gold appears with a dot as the thousands
		// separator.
		Assert.Equal(new[] { "5.000", "40 / 1200", "Level 3", "4", "6" },
			new[] { "SkorText", "TecrubeText", "OyuncuLevelText", "HealPotMiktariText", "ManaPotMiktariText" }.Select(Shown));
		// Starting copies gold into the Gold and Altin keys and the level into three more plain
		// PlayerPrefs keys.
		Assert.Equal(new[] { 5000, 5000, 3, 3, 3 },
			new[] { "Gold", "Altin", "PlayerLevel", "OyuncuSeviyesi", "OyuncuLeveliYedek" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.Equal(new Vector3(1, 2, 3), ui.transform.position);
		// Companion 1 is placed 2.5 along x from the saved player position and companion 3 2.5
		// along z; companion 5 is expected to stay at the origin.
		Assert.Equal(new Vector3(3.5f, 2, 3), Yoldas(1).transform.position);
		Assert.Equal(new Vector3(1, 2, 5.5f), Yoldas(3).transform.position);
		Assert.Equal(Vector3.zero, Yoldas(5).transform.position);
	}

	// The scene's checkpoint picks the point of its array nearest the scene's own saved position; any
	// number outside 1 to 4 gives the fixed fallback. Points: A_k (-900+100k, 20, 900), B_k at z 1000.
	[Theory]
	[InlineData("Realm1", 2, -700f, 20f, 1000f)]
	[InlineData("Realm2", 3, -600f, 20f, 1000f)]
	[InlineData("Realm1", 7, -816f, 17f, 813f)]
	[InlineData("Realm2", 5, -549.74f, 23.751f, 223.45f)]
	public void CheckpointPicksTheNearestPointOrTheFallback(string scene, int checkpoint, float x, float y, float z) {
		// Realm2 keeps its checkpoint and position under keys ending in _2, so the two realms'
		// saves stay apart.
		string suffix = scene == "Realm2" ? "_2" : "";
		PlayerPrefs.SetInt("CheckPointColliderSirasi" + suffix, checkpoint);
		PlayerPrefs.SetFloat("OyuncuKonumuX" + suffix, -650);
		PlayerPrefs.SetFloat("OyuncuKonumuY" + suffix, 20);
		PlayerPrefs.SetFloat("OyuncuKonumuZ" + suffix, 990);
		// Worked case for Realm1 with checkpoint 2 from (-650, 20, 990): A_2 is (-700, 20, 900),
		// 90 away in z, and B_2 is (-700, 20, 1000), 10 away, so B_2 is chosen.
		Assert.Equal(new Vector3(x, y, z), Start(scene).transform.position);
	}

	// Job 3
	[Fact]
	public void HudShowsBarsExperienceLevelAndGold() {
		// The values are set after Start so the next frame has to redraw the HUD from them.
		OyuncuUI ui = Start();
		ui.OyuncuCani = 42.7f;
		ui.OyuncuManasi = 55;
		ui.OyuncuStaminasi = 30;
		ui.OyuncuAzamiStaminasi = 120;
		ui.OyuncuLeveli = 2;
		ui.TecrubeInt = 120;
		ui.SkorInt = 12345;
		Engine.Frame();
		// Health 42.7 shows as 42, a whole number, while the slider keeps 42.7; the XP maximum at
		// level 2 is 1100.
		Assert.Equal(new[] { "42 / 100", "55 / 100", "30 / 120", "120 / 1100", "Level 2", "12.345" },
			new[] { "CanMiktari", "ManaMiktari", "StaminaMiktari", "TecrubeText", "OyuncuLevelText", "SkorText" }.Select(Shown));
		Assert.Equal(42.7f, ui.OyuncuCanBari.value);
		Assert.Equal(120, ui.OyuncuStaminaBari.maxValue);
		Assert.Equal(1100, ui.OyuncuXPBari.maxValue);
		Assert.Equal(120, ui.OyuncuXPBari.value);
	}

	// Job 4
	[Fact]
	public void RegenerationSprintAndExhaustion() {
		OyuncuUI ui = Start();
		ui.OyuncuCani = 50;
		ui.OyuncuManasi = 99.9f;
		ui.OyuncuStaminasi = 50;
		// Ten seconds: health 50 to 51.5, stamina 50 to 60, and mana from 99.9 stops at 100
		// instead of passing it.
		Engine.Wait(10);
		Assert.Equal(51.5, ui.OyuncuCani, 2);
		Assert.Equal(100, ui.OyuncuManasi);
		Assert.Equal(60, ui.OyuncuStaminasi, 2);

		Mekanik.yetenekHizliKossunMu = true;
		// With a cost of 2, stamina drops from 60 to 50 over 5 s of sprinting.
		ui.kosmaStaminaMasrafi = 2;
		Engine.Wait(5);
		Assert.Equal(50, ui.OyuncuStaminasi, 2);
		Mekanik.yetenekHizliKossunMu = false;
		// Blocking in idle holds stamina at 50 for the second that follows, with no regeneration.
		Mekanik.blokIdleDami = true;
		Engine.Wait(1);
		Assert.Equal(50, ui.OyuncuStaminasi, 2);

		Mekanik.yetenekHizliKossunMu = true;
		Mekanik.bloklasinMi = true;
		// A tiny remainder, spent while sprinting and blocking, must land on exactly 0 in one
		// frame and clear all three movement flags.
		ui.OyuncuStaminasi = 0.01f;
		Engine.Frame();
		Assert.Equal(0, ui.OyuncuStaminasi);
		Assert.False(Mekanik.hizliKosabilirMi || Mekanik.blokIdleDami || Mekanik.bloklasinMi);
	}

	// Job 5
	[Fact]
	public void LevelUpRefillsGrantsPointsAndSaves() {
		PlayerPrefs.SetString("DilSecenegi", "ENGLISH");
		OyuncuUI ui = Start();
		ui.OyuncuCani = ui.OyuncuManasi = ui.OyuncuStaminasi = 10;
		// Level 1 needs 1000, so 1250 means one level with 250 carried over, plus 3 skill and 3
		// talent points.
		ui.TecrubeInt = 1250;
		Engine.Frame();
		Assert.Equal((2, 250, 3, 3), (ui.OyuncuLeveli, ui.TecrubeInt, ui.skillPoint, ui.talentPoint));
		Assert.Equal(new[] { 100f, 100f, 100f }, new[] { ui.OyuncuCani, ui.OyuncuManasi, ui.OyuncuStaminasi });
		// The level-up saves level, experience and both point counts to ObscuredPrefs and keeps a
		// plain copy of the level.
		Assert.Equal(new[] { 2, 250, 3, 3 }, new[] { "OyuncuLeveli", "OyuncuTecrubesi", "SkillPoint", "TalentPoint" }.Select(k => ObscuredPrefs.GetInt(k, 0)));
		Assert.Equal(2, PlayerPrefs.GetInt("OyuncuLeveliYedek"));
		Assert.Contains("sound played: SeviyeAtlamaSesi", Engine.reports);

		// The level-up text first appears on the frame after the level-up frame.
		Engine.Frame();
		Assert.Equal("You reached level 2", Shown("SeviyeAtladinText"));
		// The text fades out over about 5 s and is hidden by 10 s.
		Engine.Wait(5);
		Assert.True(ui.SeviyeAtladinText.color.a < 0.05f);
		Engine.Wait(5);
		Assert.Null(Shown("SeviyeAtladinText"));
	}

	[Theory]
	[InlineData("TURKISH", "2. seviyeye ulastin!")]
	[InlineData("ENGLISH", "You reached level 2")]
	public void LevelUpTextPutsTheLevelByLanguage(string language, string expected) {
		PlayerPrefs.SetString("DilSecenegi", language);
		// Level 1 needs exactly 1000, so this reaches level 2 with nothing left over.
		Start().TecrubeInt = 1000;
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(expected, Shown("SeviyeAtladinText"));
	}

	// Only one level a frame, each keeping the surplus.
	[Fact]
	public void LevelThresholdCarriesTheSurplusOneLevelAFrame() {
		OyuncuUI ui = Start();
		// 999 is one short of the level 1 threshold and must not level up.
		ui.TecrubeInt = 999;
		Engine.Frame();
		Assert.Equal(1, ui.OyuncuLeveli);
		// Worked case: 2500 at level 1 goes to level 2 with 1500 on the first frame, then past the
		// level 2 threshold of 1100 to level 3 with 400 on the second.
		ui.TecrubeInt = 2500;
		Engine.Frame();
		Assert.Equal((2, 1500), (ui.OyuncuLeveli, ui.TecrubeInt));
		Engine.Frame();
		Assert.Equal((3, 400), (ui.OyuncuLeveli, ui.TecrubeInt));
	}

	[Fact]
	public void UpgradeReminderEndsOnThePanelsOrAfterTwentySeconds() {
		OyuncuUI ui = Start();
		ui.TecrubeInt = 1000;
		Engine.Frame();
		Assert.Equal("You have new skill and talent points!", Shown("UpgradeHatirlatmaText"));
		XTweenScale menu = ui.GenelMenuButonuYanipSonme.GetComponent<XTweenScale>();
		Assert.True(menu.enabled && ui.StatButonuYanipSonme.GetComponent<XTweenScale>().enabled);

		// Set off one so the test can see that opening the menu puts the scale back to one.
		ui.GenelMenuButonuYanipSonme.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		// The menu panel only stops the menu button blinking; the reminder text stays until the
		// skill panel is opened.
		Engine.Tap("btnGamePaneldenGenelMenuPanele");
		Assert.False(menu.enabled);
		Assert.Equal(Vector3.one, ui.GenelMenuButonuYanipSonme.transform.localScale);
		Assert.NotNull(Shown("UpgradeHatirlatmaText"));
		Engine.Tap("btnSkillPanel1");
		Assert.Null(Shown("UpgradeHatirlatmaText"));
		Assert.False(ui.SkillSecmeButonuYanipSonme.GetComponent<XTweenScale>().enabled);

		// 1100 is the level 2 threshold, so a second level-up starts a reminder that the skill
		// panel is not there to end.
		ui.TecrubeInt = 1100;
		// Still shown at 19.5 s and gone by 20.5 s, so it times out at about 20 s.
		Engine.Wait(19.5f);
		Assert.NotNull(Shown("UpgradeHatirlatmaText"));
		Engine.Wait(1);
		Assert.Null(Shown("UpgradeHatirlatmaText"));
		Assert.False(menu.enabled || ui.UpgradeHatirlatmaText.GetComponent<XTweenColor>().enabled);
	}

	/// <summary>Level 4 reaching level 5: the next frame pauses and shows the rating prompt.</summary>
	static OyuncuUI ReachLevelFive() {
		// Level 4 needs 1300, so setting exactly that triggers the level 5 rating prompt.
		ObscuredPrefs.SetInt("OyuncuLeveli", 4);
		OyuncuUI ui = Start();
		ui.TecrubeInt = 1300;
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.True(ui.OyVerPanel.activeSelf);
		// The game panel is moved up to y 4000 while the prompt is up.
		Assert.Equal(new Vector3(0, 4000, 0), ui.GamePanel.transform.localPosition);
		return ui;
	}

	// Job 6
	[Fact]
	public void RatingGrantsGoldOnceAndOpensTheStore() {
		OyuncuUI ui = ReachLevelFive();
		Engine.Tap("OyVerButton");
		// Rating adds 1000 to the 300 present before it, saves the gold and stores OyVerdiMi as 1.
		Assert.Equal((1300, 1300, 1), (ui.SkorInt, ObscuredPrefs.GetInt("SkorInt", 0), PlayerPrefs.GetInt("OyVerdiMi")));
		Assert.Equal(1, Time.timeScale);
		Assert.False(ui.OyVerPanel.activeSelf);
		Assert.True(ui.GamePanel.activeSelf);
		Assert.Contains(Engine.reports, r => r.StartsWith("opened: market://details?id="));

		// 1800 is the level 9 threshold; with OyVerdiMi set, reaching level 10 brings no prompt
		// again.
		ui.OyuncuLeveli = 9;
		ui.TecrubeInt = 1800;
		Engine.Wait(0.1f);
		Assert.Equal(10, ui.OyuncuLeveli);
		Assert.False(ui.OyVerPanel.activeSelf);
	}

	[Fact]
	public void RatingPromptClosedGivesNoGold() {
		OyuncuUI ui = ReachLevelFive();
		Engine.Tap("OyVerCikis");
		// Closing the prompt leaves the 300 unchanged, stores no rating and resumes time.
		Assert.Equal((300, 0, 1f), (ui.SkorInt, PlayerPrefs.GetInt("OyVerdiMi"), Time.timeScale));
		Assert.False(ui.OyVerPanel.activeSelf);
	}

	// Job 7
	[Fact]
	public void ManaPotionRestoresManaWithEffectAndCooldown() {
		OyuncuUI ui = Start();
		ui.OyuncuManasi = 50;
		// A new save starts with 10 potions, so one use leaves 9, both in memory and in
		// ObscuredPrefs.
		Engine.Tap("btnManaPotion");
		Assert.Equal((100f, 9, 9), (ui.OyuncuManasi, ui.manaPotMiktari, ObscuredPrefs.GetInt("ManaPotMiktari", 0)));
		Assert.Equal("9", Shown("ManaPotMiktariText"));
		Assert.Contains("sound played: ManaPotSesi", Engine.reports);
		Assert.NotNull(ui.transform.Find("ManaPotEfekt(Clone)"));
		// The cooldown cover is half full at 1.5 s, which puts the cooldown at about 3 s.
		Engine.Wait(1.5f);
		Assert.Equal(0.5, ui.manaPotCdPerdesi.fillAmount, 1);
		Engine.Wait(0.6f);
		Assert.Null(ui.transform.Find("ManaPotEfekt(Clone)"));
		// The effect clone is gone by 2.1 s, yet the cover stays up until the cooldown ends.
		Assert.True(ui.manaPotCdPerdesi.enabled);
		Engine.Wait(1);
		Assert.False(ui.manaPotCdPerdesi.enabled);
	}

	[Fact]
	public void PotionIsRefusedWhileItsCooldownRuns() {
		OyuncuUI ui = Start();
		ui.OyuncuCani = 10;
		Engine.Tap("btnHealPotion");
		// The second tap at 2.9 s falls inside the cooldown and takes no potion; the one at 3.1 s
		// takes one.
		Engine.Wait(2.9f);
		Engine.Tap("btnHealPotion");
		Assert.Equal(9, ui.healPotMiktari);
		Engine.Wait(0.2f);
		Engine.Tap("btnHealPotion");
		Assert.Equal(8, ui.healPotMiktari);
	}

	// Job 8
	[Fact]
	public void HealPotionHealsThePlayerAndCompanionsWithThem() {
		OyuncuUI ui = Start();
		ui.OyuncuCani = 50;
		Yoldas(1).yoldasCani = 50;
		// Companion 1 goes from 50 to 125 and companion 5 stays at 50; companion 3, at 99.5, is
		// expected to keep that value.
		Yoldas(3).yoldasCani = 99.5f;
		Yoldas(5).yoldasCani = 50;
		Engine.Tap("btnHealPotion");
		Assert.Equal((100f, 9, 9), (ui.OyuncuCani, ui.healPotMiktari, ObscuredPrefs.GetInt("HealPotMiktari", 0)));
		Assert.Equal("9", Shown("HealPotMiktariText"));
		Assert.Contains("sound played: HealPotSesi", Engine.reports);
		Assert.Equal((125f, 99.5f, 50f), (Yoldas(1).yoldasCani, Yoldas(3).yoldasCani, Yoldas(5).yoldasCani));
		Assert.NotNull(ui.transform.Find("HealPotEfekt(Clone)"));
		Assert.NotNull(Yoldas(1).transform.Find("HealPotEfekt(Clone)"));
	}

	[Fact]
	public void HealPotionIsUsedWhenOnlyACompanionNeedsIt() {
		OyuncuUI ui = Start();
		// The player is at full health here, so only the companion gets the heal.
		Yoldas(1).yoldasCani = 50;
		Engine.Tap("btnHealPotion");
		Assert.Equal((9, 125f), (ui.healPotMiktari, Yoldas(1).yoldasCani));
		// No player effect and no already-full message, since the potion went to the companion.
		Assert.Null(ui.transform.Find("HealPotEfekt(Clone)"));
		Assert.Null(Shown("CanZatenDoluText"));
	}

	// Jobs 7 and 8: exactly 3 left after a use, none left, or already full; each message for 2 s.
	[Theory]
	[InlineData("btnManaPotion", "ManaPotMiktari", 4, 50, null, "Your mana potions are almost out!")]
	[InlineData("btnManaPotion", "ManaPotMiktari", 0, 50, "ManaPotuYokText", "You have no mana potions left!")]
	[InlineData("btnManaPotion", "ManaPotMiktari", 10, 100, "ManaZatenDoluText", null)]
	[InlineData("btnHealPotion", "HealPotMiktari", 4, 50, null, "Your heal potions are almost out!")]
	[InlineData("btnHealPotion", "HealPotMiktari", 0, 50, "CanPotuYokText", "You have no heal potions left!")]
	[InlineData("btnHealPotion", "HealPotMiktari", 10, 100, "CanZatenDoluText", null)]
	public void PotionMessagesAndReminders(string button, string key, int potions, float value, string message, string reminder) {
		// The count is saved before Start so the scene loads it; a use from 4 leaves exactly 3,
		// which starts the almost-out reminder.
		ObscuredPrefs.SetInt(key, potions);
		OyuncuUI ui = Start();
		// Both fields get the value, so one row covers either potion: 100 makes the pressed
		// potion's stat full.
		ui.OyuncuCani = ui.OyuncuManasi = value;
		Engine.Tap(button);
		Assert.Equal(reminder, Shown("PotBittiHatirlatmaText"));
		Assert.Equal(reminder != null, ui.BuyuluMarketYanipSonme.GetComponent<XTweenScale>().enabled);
		if (message != null) {
			Assert.NotNull(Shown(message));
			// Each message lasts about 2 s.
			Engine.Wait(2.1f);
			Assert.Null(Shown(message));
		}
	}

	// Job 9
	[Fact]
	public void PotionReminderEndsOnTheStoreOrAfterTenSeconds() {
		ObscuredPrefs.SetInt("ManaPotMiktari", 0);
		OyuncuUI ui = Start();
		ui.OyuncuManasi = 50;
		Engine.Tap("btnManaPotion");
		// Set off one so the test can see that opening the store puts the scale back to one.
		ui.BuyuluMarketYanipSonme.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		Engine.Tap("MagicStoreButon");
		Assert.Null(Shown("PotBittiHatirlatmaText"));
		Assert.False(ui.BuyuluMarketYanipSonme.GetComponent<XTweenScale>().enabled);
		Assert.Equal(Vector3.one, ui.BuyuluMarketYanipSonme.transform.localScale);

		// Waiting out the 2 s no-potion message first, then tapping again, restarts the reminder
		// from scratch.
		Engine.Wait(2.1f);
		Engine.Tap("btnManaPotion");
		// Still shown at 9.8 s and gone by 10.1 s after the tap.
		Engine.Wait(9.8f);
		Assert.NotNull(Shown("PotBittiHatirlatmaText"));
		Engine.Wait(0.3f);
		Assert.Null(Shown("PotBittiHatirlatmaText"));
	}

	// Job 10
	[Fact]
	public void LowHealthWarningPausesUntilTheHealPotion() {
		OyuncuUI ui = Start();
		ui.canAzaldiHatirlatilsinMi = true;
		// The frame lets the flag take effect before health drops.
		Engine.Frame();
		ui.OyuncuCani = 50;
		Engine.Wait(1);
		Assert.Equal("Your health is low: drink a heal potion!", Shown("UyariCanAzaldiText"));
		Assert.True(ui.UyariCanAzaldiText.transform.GetChild(1).GetComponent<Image>().enabled);
		// While the warning is up, time is stopped and health does not regenerate.
		Assert.Equal((0f, 50f), (Time.timeScale, ui.OyuncuCani));
		Engine.Tap("btnHealPotion");
		Assert.Null(Shown("UyariCanAzaldiText"));
		Assert.False(ui.UyariCanAzaldiText.transform.GetChild(0).GetComponent<Image>().enabled);
		Assert.Equal((1f, 9), (Time.timeScale, ui.healPotMiktari));
	}

	// Job 11
	[Fact]
	public void QuestItemMessageShowsFiveRealSecondsFromTheLastPickup() {
		OyuncuUI ui = Start();
		// With time stopped, the message still ends, so its 5 s run on real time.
		Time.timeScale = 0;
		ui.keyToplananGorevItemi = "KurtPostu";
		ui.gorevItemiToplananMiktar = 2;
		ui.gorevItemiGerekliMiktar = 5;
		ui.gorevItemiToplandiYazisiGosterilsinMi = true;
		Engine.Wait(4);
		Assert.Equal("KurtPostu collected: 2/5", Shown("GorevItemiToplandiText"));
		// A second pickup at 4 s restarts the timer: the text is still shown at 8 s and gone by
		// 9.2 s.
		ui.gorevItemiToplananMiktar = 3;
		ui.gorevItemiToplandiYazisiGosterilsinMi = true;
		Engine.Wait(4);
		Assert.Equal("KurtPostu collected: 3/5", Shown("GorevItemiToplandiText"));
		Engine.Wait(1.2f);
		Assert.Null(Shown("GorevItemiToplandiText"));

		// This key is expected to show an empty text while the object stays visible.
		ui.keyToplananGorevItemi = "ToplanabilirBosNesne3";
		ui.gorevItemiToplandiYazisiGosterilsinMi = true;
		Engine.Frame();
		Assert.Equal("", Shown("GorevItemiToplandiText"));
	}

	// Job 12
	[Fact]
	public void EnemyBarShowsTheTargetAndHidesWithoutOne() {
		OyuncuUI ui = Start();
		GameObject.Find("Kurt1").GetComponent<HasarVer>().Can = 150;
		Mekanik.suAnkiDusman = GameObject.Find("Kurt1");
		Engine.Frame();
		// With a target, the bar sits at y 147 and shows the enemy's health out of 200 and the
		// name Kurt.
		Assert.Equal(("150 / 200", "Kurt", 147f), (Shown("suAnkiDusmanCanMiktari"), Shown("MobAdi"), ui.suAnkiDusmanCanBari.transform.localPosition.y));
		Mekanik.suAnkiDusman = null;
		Engine.Frame();
		// With no target, the bar is moved to y 500 instead of being turned off.
		Assert.Equal(500, ui.suAnkiDusmanCanBari.transform.localPosition.y);
	}

	[Theory]
	[InlineData(30, "KuleMob30")]
	[InlineData(31, "KuleMob1")]
	[InlineData(45, "KuleMob15")]
	public void TowerEnemyNameWrapsAboveLevelThirty(int level, string name) {
		Start("BuyuluKule");
		Kule.buyuluKuleSeviyesi = level;
		Mekanik.suAnkiDusman = Kule.transform.GetChild(0).gameObject;
		Engine.Frame();
		Assert.Equal(name, Shown("MobAdi"));
	}

	// Job 13
	[Fact]
	public void DeathShowsTheMenuAndTakesTheLosses() {
		// Level 20 with 1000 gold and 2000 experience gives easy round numbers for the losses.
		ObscuredPrefs.SetInt("OyuncuLeveli", 20);
		ObscuredPrefs.SetInt("SkorInt", 1000);
		ObscuredPrefs.SetInt("OyuncuTecrubesi", 2000);
		OyuncuUI ui = Start();
		Mekanik.suAnkiDusman = GameObject.Find("Kurt1");
		Die();
		Assert.True(ui.OlunceCikanMenu.activeSelf && !ui.GamePanel.activeSelf);
		// Worked case: 1000 gold goes to 950, a loss of 50, and 2000 experience to 1700, a loss of
		// 300.
		Assert.Equal((950, 1700), (ObscuredPrefs.GetInt("SkorInt", 0), ObscuredPrefs.GetInt("OyuncuTecrubesi", 0)));
		Assert.Equal(("Gold lost : 50", "Experience lost : 300"), (Shown("KaybedilenAltinText"), Shown("KaybedilenTecrubeText")));
		Assert.Equal("Recover your losses", Shown("txtKaybedilenleriGeriKazan"));
		Assert.Equal(new Vector3(71.42f, -41.1f, 0), GameObject.Find("imgKaybedilenleriGeriKazan").transform.localPosition);
		Assert.Null(Mekanik.suAnkiDusman);
	}

	[Fact]
	public void DeathPenaltyUsesIntegerDivisionOncePerDeath() {
		ObscuredPrefs.SetInt("SkorInt", 19);
		ObscuredPrefs.SetInt("OyuncuTecrubesi", 7);
		OyuncuUI ui = Start();
		Die();
		// A further second after death must not take the losses again.
		Engine.Wait(1);
		Assert.Equal((19, 6), (ui.SkorInt, ui.TecrubeInt));
	}

	// Job 14
	[Fact]
	public void RespawnRestoresThePartyAndReloadsTheGame() {
		ObscuredPrefs.SetInt("SkorInt", 1000);
		PlayerPrefs.SetFloat("OyuncuKonumuX", 1);
		OyuncuUI ui = Start();
		ui.transform.position = new Vector3(50, 0, 50);
		// Companion 1 stands with the player and companion 5 at the origin; only those with the
		// player have their attacker count reset.
		Mekanik.saldiranDusmanlar = Yoldas(1).saldiranDusmanlar = Yoldas(5).saldiranDusmanlar = 2;
		ui.OyuncuManasi = ui.OyuncuStaminasi = 5;
		Die();
		Engine.Tap("RespawnButonu");
		Assert.True(ui.RespawnLoaderPanel.activeSelf && !ui.OlunceCikanMenu.activeSelf);
		Assert.Equal(new[] { 100f, 100f, 100f }, new[] { ui.OyuncuCani, ui.OyuncuManasi, ui.OyuncuStaminasi });
		Assert.Equal((0, 0, 2), (Mekanik.saldiranDusmanlar, Yoldas(1).saldiranDusmanlar, Yoldas(5).saldiranDusmanlar));
		// The player goes back to the saved x of 1, and the gold loss taken at death stays.
		Assert.Equal((1f, 950), (ui.transform.position.x, ui.SkorInt));

		Image bar = ui.RespawnLoaderPanel.transform.GetChild(2).GetChild(2).GetComponent<Image>();
		// The loading bar is about two thirds full at 4 s; by 8.1 s the game panel is back and the
		// bar is reset to 0.
		Engine.Wait(4);
		Assert.Equal(0.66, bar.fillAmount, 1);
		Engine.Wait(4.1f);
		Assert.True(ui.GamePanel.activeSelf && !ui.RespawnLoaderPanel.activeSelf);
		Assert.Equal(0, bar.fillAmount);
	}

	// Job 14 in the tower: the enemies left are replaced by the current level's, and the position stays.
	[Fact]
	public void TowerRespawnCreatesTheLevelsEnemyAnew() {
		OyuncuUI ui = Start("BuyuluKule");
		Kule.buyuluKuleSeviyesi = 3;
		// The leftover enemy is damaged so the test can tell it apart from a newly made one.
		Kule.transform.GetChild(0).GetComponent<HasarVer>().Can = 10;
		ui.transform.position = new Vector3(5, 0, 5);
		Die();
		Engine.Tap("RespawnButonu");
		Assert.Equal(1, Kule.transform.childCount);
		HasarVer enemy = Kule.transform.GetChild(0).GetComponent<HasarVer>();
		// The new enemy is a KuleMob3 clone at 300 health with skirmish mode on.
		Assert.Equal(("KuleMob3(Clone)", 300f, true), (enemy.gameObject.name, enemy.Can, enemy.skirmishModdaMi));
		// In the tower, respawning leaves the player where they died.
		Assert.Equal(new Vector3(5, 0, 5), ui.transform.position);
	}

	// Job 15
	[Fact]
	public void QuitLoadsTheMainMenu() {
		Start();
		Die();
		Engine.Tap("OyundanCikmaButonu");
		// Loading the main menu also removes every object from the old scene.
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Empty(Engine.Objects());
	}

	// Job 16
	[Fact]
	public void KeyYErasesAllSavedData() {
		ObscuredPrefs.SetInt("SkorInt", 5000);
		Start();
		Engine.Key(KeyCode.Y);
		// Key Y clears both plain PlayerPrefs and ObscuredPrefs keys.
		Assert.Equal((-1, -1), (PlayerPrefs.GetInt("Gold", -1), ObscuredPrefs.GetInt("SkorInt", -1)));
	}

	[Theory]
	[InlineData("TURKISH", "Seviye", "Seviye")]
	[InlineData("GERMAN", "Seviye", "Level")]
	[InlineData("ENGLISH", "KurtPostu", "KurtPostu")]
	public void LocalizationPicksTheLanguageAndReturnsUnknownKeys(string language, string key, string expected) {
		PlayerPrefs.SetString("DilSecenegi", language);
		// GERMAN is expected to give the English text, and a key with no entry comes back
		// unchanged.
		Assert.Equal(expected, KALocalization.Get(key));
	}
}
