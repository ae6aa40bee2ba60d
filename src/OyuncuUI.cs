/*
 * Runs the player's HUD and survival loop for one character: each frame it mirrors health, mana,
 * stamina, experience and score into sliders and texts, levels the player up, and handles potion
 * use with a 3 s cooldown, passive regeneration, death, respawn and timed reminder banners. Panels
 * are shown by moving them to local position zero and hidden by moving them to y 4000, and several
 * branches test those positions as state. Yukle restores progress from PlayerPrefs and
 * ObscuredPrefs and places the player and any companions with it. Start must cache the transform
 * and the OyuncuMekanikleriUI sibling before calling Yukle, because Yukle uses both. The
 * coroutines at the end show and hide short messages and clear button flags after a delay.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using TouchControlsKit;
using UnityEngine.UI;

public class OyuncuUI : MonoBehaviour {
	/// <summary>
	/// Only used on death, to reposition and relabel the recovery image and text on its mediation
	/// manager component.
	/// </summary>
	public GameObject SELDENOAdMediationManager;
	
	public AchievementsManager AchievementsManager;
	public GameObject OyVerPanel;
	public GameObject OlunceCikanMenu;
	public GameObject GamePanel;
	public GameObject RespawnLoaderPanel;
	public GameObject HealPotAudioSourceSlotu;
	public GameObject ManaPotAudioSourceSlotu;
	public GameObject HealPotEfekt;
	public GameObject ManaPotEfekt;
	public AudioClip[] sfxPotlar;
	public AudioClip seviyeAtlamaSesi;
	public Text PotBittiHatirlatmaText;
	public Text UpgradeHatirlatmaText;
	public Image SkillSecmeButonuYanipSonme;
	public Image StatButonuYanipSonme;
	public Image GenelMenuButonuYanipSonme;
	public Image BuyuluMarketYanipSonme;
	public Text UyariCanAzaldiText;
	public Text GorevItemiToplandiText;
	public Text KaybedilenAltinText;
	public Text KaybedilenTecrubeText;
	public Text CanZatenDoluText;
	public Text ManaZatenDoluText;
	public Text CanPotuYokText;
	public Text ManaPotuYokText;
	public Text SeviyeAtladinText;
	public Text CanMiktari;
	public Text ManaMiktari;
	public Text StaminaMiktari;
	public Text suAnkiDusmanCanMiktari;
	public Text olunceCikanYazi;
	public Text SkorText;
	public Text HealPotMiktariText;
	public Text ManaPotMiktariText;
	/// <summary>
	/// Inspector defaults only; Yukle overwrites both counts from ObscuredPrefs, falling back to
	/// 10.
	/// </summary>
	public int healPotMiktari = 15;
	public int manaPotMiktari = 15;
	public int SkorInt = 0;
	public int skillPoint;
	public int talentPoint;
	public Text OyuncuLevelText;
	public Text TecrubeText;
	/// <summary>
	/// Experience inside the current level; it resets toward zero on each level-up, so it is not a
	/// lifetime total.
	/// </summary>
	public int TecrubeInt = 0;
	public int OyuncuLeveli = 1;
	public float OyuncuAzamiCani = 100;
	public float OyuncuAzamiManasi = 100;
	public float OyuncuAzamiStaminasi = 100;
	public float OyuncuCani = 100;
	public float OyuncuManasi = 100;
	public float OyuncuStaminasi = 100;
	
	/// <summary>
	/// Per-second regeneration rates, multiplied by Time.deltaTime in Update while the player is
	/// alive.
	/// </summary>
	public float canYenilemeKatsayisi = 0.15f;
	public float manaYenilemeKatsayisi = 0.15f;
	public float staminaYenilemeKatsayisi = 1;
	
	/// <summary>
	/// Stamina drained per second while OyuncuMekanikleriUI.yetenekHizliKossunMu is set.
	/// </summary>
	public float kosmaStaminaMasrafi = 1;
	
	public Slider OyuncuCanBari;
	public Slider OyuncuManaBari;
	public Slider OyuncuStaminaBari;
	public Slider OyuncuXPBari;
	public Slider suAnkiDusmanCanBari;
	public bool olduMu;
	
	public int kaybedilenAltin;
	public int kaybedilenTecrube;
	
	public Vector3 oyuncuBaslangicKonumu;
	
	private Vector3 yardimciVektor;
	/// <summary>
	/// Each reminder pairs an on/off flag with a timer that counts unscaled seconds, so it still
	/// expires while Time.timeScale is 0.
	/// </summary>
	public bool potBittiHatirlatilsinMi = false;
	public float sayacPotBittiHatirlatma = 0;
	public bool upgradeHatirlatilsinMi = false;
	public float sayacUpgradeHatirlatma = 0;
	
	/// <summary>
	/// Key of the last collected quest item, passed to KALocalization.Get; two specific keys show
	/// an empty banner instead.
	/// </summary>
	public string keyToplananGorevItemi = string.Empty;
	
	/// <summary>
	/// Realm1 and Realm2 both pick from these same four arrays in KonumBelirle, indexed by the
	/// saved checkpoint number 1 to 4.
	/// </summary>
	public Vector3[] CheckPointNoktalari_1;
	public Vector3[] CheckPointNoktalari_2;
	public Vector3[] CheckPointNoktalari_3;
	public Vector3[] CheckPointNoktalari_4;
	public int suAnkiCheckPointColliderSirasi = 0;
	/// <summary>
	/// While true and the player is alive, Update fills the loader bar and closes the panel after 8
	/// s.
	/// </summary>
	public bool respawnLoaderPanelAcikMi = false;
	public float sayacRespawnLoaderPanel = 0;
	
	public bool gorevItemiToplandiYazisiGosterilsinMi = false;
	public bool gorevItemToplandiYazisiGosteriliyorMu = false;
	public float sayacGorevItemiToplandiYazisi = 0;
	public int gorevItemiToplananMiktar;
	public int gorevItemiGerekliMiktar;
	
	/// <summary>
	/// Held true for at least half a second after a press by ManaYenilemeButonu and
	/// CanYenilemeButonu.
	/// </summary>
	public bool manaButonunaBasildiMi = false;
	public bool canButonunaBasildiMi = false;
	private bool manaButonunaBasildiMiCrCalisiyorMu = false;
	private bool canButonunaBasildiMiCrCalisiyorMu = false;
	private Color yardimciColor;
	public bool canAzaldiHatirlatilsinMi = false;
	public bool oyVerHatirlatilsinMi = false;
	
	private Text textSeviyeAtladin;
	
	private OyuncuMekanikleriUI oyuncuMekanikleriUI;
	
	public bool skirmishModdaMi = false;

	GameObject yardimciObje;
	GameObject yardimciObje_2;
	
	/// <summary>
	/// Cooldown flags and timers for the two potions; Update clears each after 3 s and hides its
	/// overlay image.
	/// </summary>
	bool healPotCdDeMi;
	bool manaPotCdDeMi;
	float sayacHealPotCd;
	float sayacManaPotCd;
	public Image healPotCdPerdesi;
	public Image manaPotCdPerdesi;

	/// <summary>
	/// Stays empty in any scene other than Realm1 or Realm2; Yukle then skips all positioning, and
	/// KonumBelirle uses its Realm2 branch.
	/// </summary>
	string sahneAdi = string.Empty;


	private Transform myTransform;

	// Use this for initialization
	void Start () {

		// Resolved before Yukle runs because Yukle and KonumBelirle choose their PlayerPrefs keys
		// from sahneAdi.
		if (Application.loadedLevelName == "Realm1")
		{
			sahneAdi = "Realm1";
		}
		else if (Application.loadedLevelName == "Realm2")
		{
			sahneAdi = "Realm2";
		}
		
		textSeviyeAtladin = SeviyeAtladinText.GetComponent<Text>();
		
		oyuncuMekanikleriUI = GetComponent<OyuncuMekanikleriUI>();

		myTransform = transform;


		// Yukle reads the saved level, so the backup key below stores the loaded value, not the
		// inspector default.
		Yukle();

		PlayerPrefs.SetInt("OyuncuLeveliYedek", OyuncuLeveli);
	}

	void Update () {

		// PlayerPrefs.DeleteAll
		if (Input.GetKeyDown(KeyCode.Y))  {
			// Pressing Y clears every PlayerPrefs key; ObscuredPrefs entries are included only
			// insofar as they are stored there.
			PlayerPrefs.DeleteAll();
		}
		
		if (healPotCdDeMi) {
			// The overlay shrinks from full to empty over 3 s: at 1.5 s fill is (3 - 1.5) / 3 =
			// 0.5.
			healPotCdPerdesi.fillAmount = (3-sayacHealPotCd) / 3;
			sayacHealPotCd += Time.deltaTime;
			if (sayacHealPotCd > 3) {
				healPotCdDeMi = false;
				sayacHealPotCd = 0;
				healPotCdPerdesi.enabled = false;
			}
		}
		
		if (manaPotCdDeMi) {
			manaPotCdPerdesi.fillAmount = (3-sayacManaPotCd) / 3;
			sayacManaPotCd += Time.deltaTime;
			if (sayacManaPotCd > 3) {
				manaPotCdDeMi = false;
				sayacManaPotCd = 0;
				manaPotCdPerdesi.enabled = false;
			}
		}
		
		// Fetched again every frame even though Start already cached them.
		textSeviyeAtladin = SeviyeAtladinText.GetComponent<Text>();
		oyuncuMekanikleriUI = GetComponent<OyuncuMekanikleriUI>();
		myTransform = transform;
		

		/////// Oy Ver
		if (oyVerHatirlatilsinMi && GamePanel.transform.localPosition == Vector3.zero && PlayerPrefs.GetInt("OyVerdiMi", 0) == 0){
			if(Time.timeScale != 0){
				Time.timeScale = 0;
			}
			// The position test makes the panel swap happen once, not on every frame of the pause.
			if (OyVerPanel.transform.localPosition != Vector3.zero){
				OyVerPanel.SetActive(true);
				OyVerPanel.transform.localPosition = Vector3.zero;
				GamePanel.SetActive(false);
				GamePanel.transform.localPosition = new Vector3(0,4000,0);
			}
		}
		
		// The prompt is treated as open whenever its panel sits at local position zero.
		if (OyVerPanel.transform.localPosition == Vector3.zero){
			if (InputManager.GetButtonDown("OyVerButton")){
				// Rating is saved first so the prompt never returns, then the game unpauses, 1000
				// score is granted and saved, and the store page opens.
				PlayerPrefs.SetInt("OyVerdiMi", 1);
				
				Time.timeScale = 1;
				SkorInt = SkorInt + 1000;
				ObscuredPrefs.SetInt("SkorInt", SkorInt);
			
				OyVerPanel.SetActive(false);
				OyVerPanel.transform.localPosition = new Vector3(0,4000,0);
				GamePanel.SetActive(true);
				GamePanel.transform.localPosition = Vector3.zero;
				oyVerHatirlatilsinMi = false;
				
				Application.OpenURL("market://details?id=" + "com.seldeno.crimsonwarden2");
			}
			else if (InputManager.GetButtonDown("OyVerCikis")){
				Time.timeScale = 1;
				OyVerPanel.SetActive(false);
				OyVerPanel.transform.localPosition = new Vector3(0,4000,0);
				GamePanel.SetActive(true);
				GamePanel.transform.localPosition = Vector3.zero;
				oyVerHatirlatilsinMi = false;
			}
		}
		////// Oy Ver
		
		

		if (OyuncuXPBari.maxValue != (OyuncuLeveli*100 + 900)){
			// A level needs OyuncuLeveli*100 + 900 experience: 1000 at level 1, 1400 at level 5.
			OyuncuXPBari.maxValue = OyuncuLeveli*100 + 900;
		}
		if (OyuncuXPBari.value != TecrubeInt){
			OyuncuXPBari.value = TecrubeInt;
		}
		if (OyuncuLevelText.GetComponent<Text>().text != KALocalization.Get("Seviye") + " " + OyuncuLeveli){
			OyuncuLevelText.GetComponent<Text>().text = KALocalization.Get("Seviye") + " " + OyuncuLeveli;
		}
		if (TecrubeText.GetComponent<Text>().text != TecrubeInt.ToString() + " / " + (OyuncuLeveli*100 + 900).ToString()){
			TecrubeText.GetComponent<Text>().text = TecrubeInt.ToString() + " / " + (OyuncuLeveli*100 + 900).ToString();
		}
		
		// Word order depends on the saved language: TURKISH puts the level number first, ENGLISH
		// puts the label first. Any other value leaves the text unchanged.
		if (PlayerPrefs.GetString("DilSecenegi") == "TURKISH")
		{
			if (textSeviyeAtladin.text != OyuncuLeveli.ToString() + KALocalization.Get("LevelAtladin"))
			{
				textSeviyeAtladin.text =  OyuncuLeveli.ToString() + KALocalization.Get("LevelAtladin");
			}
		} else if (PlayerPrefs.GetString("DilSecenegi") == "ENGLISH")
		{
			if (textSeviyeAtladin.text != KALocalization.Get("LevelAtladin") + " " + OyuncuLeveli.ToString())
			{
				textSeviyeAtladin.text = KALocalization.Get("LevelAtladin") + " " + OyuncuLeveli.ToString();
			}
		}

		// hatirlatma text2
		if (canAzaldiHatirlatilsinMi){
			// Low-health warning: the game stays paused and the text and both child images stay
			// visible until the heal-potion button is pressed.
			UyariCanAzaldiText.enabled = true;
			UyariCanAzaldiText.transform.GetChild(0).GetComponent<Image>().enabled = true;
			UyariCanAzaldiText.transform.GetChild(1).GetComponent<Image>().enabled = true;
			Time.timeScale = 0;
			if (InputManager.GetButtonDown("btnHealPotion")){
				UyariCanAzaldiText.enabled = false;
				UyariCanAzaldiText.transform.GetChild(0).GetComponent<Image>().enabled = false;
				UyariCanAzaldiText.transform.GetChild(1).GetComponent<Image>().enabled = false;
				canAzaldiHatirlatilsinMi = false;
				Time.timeScale = 1;
			}
		}
		
		// Gorev itemi toplandi yazisi
		if (gorevItemiToplandiYazisiGosterilsinMi){
			sayacGorevItemiToplandiYazisi = 0;
			GorevItemiToplandiText.enabled = true;
			
			if (keyToplananGorevItemi != "ToplanabilirBosNesne" && keyToplananGorevItemi != "ToplanabilirBosNesne3"){
				GorevItemiToplandiText.text = KALocalization.Get(keyToplananGorevItemi) + " " + KALocalization.Get("Toplandi")  + ": " + gorevItemiToplananMiktar.ToString() + "/" + gorevItemiGerekliMiktar.ToString();
			} else {
				GorevItemiToplandiText.text = string.Empty;
			}
			
			gorevItemToplandiYazisiGosteriliyorMu = true;
			gorevItemiToplandiYazisiGosterilsinMi = false;
		}
		if (gorevItemToplandiYazisiGosteriliyorMu){
			// Unscaled time, so the banner still disappears after 5 s while the game is paused.
			sayacGorevItemiToplandiYazisi = sayacGorevItemiToplandiYazisi + Time.unscaledDeltaTime;
			if (sayacGorevItemiToplandiYazisi > 5){
				GorevItemiToplandiText.enabled = false;
				GorevItemiToplandiText.text = string.Empty;
				gorevItemToplandiYazisiGosteriliyorMu = false;
				sayacGorevItemiToplandiYazisi = 0;
			}
		}
		
		
		// Only one level is gained per frame; leftover experience that still meets the next
		// threshold triggers another level-up on the next frame.
		if (TecrubeInt >= (OyuncuLeveli*100 + 900)) {
			upgradeHatirlatilsinMi = true;
			UpgradeHatirlatmaText.enabled = true;
			UpgradeHatirlatmaText.GetComponent<XTweenColor>().enabled = true;
			SkillSecmeButonuYanipSonme.GetComponent<XTweenScale>().enabled = true;
			StatButonuYanipSonme.GetComponent<XTweenScale>().enabled = true;
			GenelMenuButonuYanipSonme.GetComponent<XTweenScale>().enabled = true;
			UpgradeHatirlatmaText.text = KALocalization.Get("UpgradeHatirlatma");
			sayacUpgradeHatirlatma = 0;
			
			
			// Example: at level 2 with 1250 experience the threshold is 1100, so 150 carries over
			// and the level becomes 3.
			TecrubeInt = TecrubeInt - (OyuncuLeveli*100 + 900);
			OyuncuLeveli++;
			OyuncuCani = OyuncuAzamiCani;
			OyuncuManasi = OyuncuAzamiManasi;
			OyuncuStaminasi = OyuncuAzamiStaminasi;
			
			
			// The clip is set on the audio source of the third child of this transform, and the
			// level-up sound plays there.
			myTransform.GetChild(2).audio.clip = null;
			myTransform.GetChild(2).audio.clip = seviyeAtlamaSesi;
			myTransform.GetChild(2).audio.Play();
			
			
			// Every fifth level (5, 10, 15...) arms the rating prompt.
			if (OyuncuLeveli%5 == 0){
				oyVerHatirlatilsinMi = true;
			}
			
			// Each level grants 3 skill and 3 talent points, and the new totals, experience and
			// level are saved at once.
			skillPoint = skillPoint + 3;
			talentPoint = talentPoint + 3;
			ObscuredPrefs.SetInt("SkillPoint", skillPoint);
			ObscuredPrefs.SetInt("TalentPoint", talentPoint);
			ObscuredPrefs.SetInt("OyuncuTecrubesi", TecrubeInt);
			ObscuredPrefs.SetInt("OyuncuLeveli", OyuncuLeveli);
			PlayerPrefs.SetInt("OyuncuLeveliYedek", OyuncuLeveli);
			StartCoroutine(SeviyeAtladin());
		} 
		
		// The upgrade reminder ends when a stat or skill panel button is pressed, or after 20
		// unscaled seconds. The menu button only stops its own blinking.
		if (upgradeHatirlatilsinMi){
			sayacUpgradeHatirlatma = sayacUpgradeHatirlatma + Time.unscaledDeltaTime;
			if (InputManager.GetButtonDown("btnStatPanel1") || InputManager.GetButtonDown("btnSkillPanel1")){
				UpgradeHatirlatmaText.enabled = false;
				UpgradeHatirlatmaText.GetComponent<XTweenColor>().enabled = false;
				SkillSecmeButonuYanipSonme.GetComponent<XTweenScale>().enabled = false;
				SkillSecmeButonuYanipSonme.transform.localScale = Vector3.one;
				StatButonuYanipSonme.GetComponent<XTweenScale>().enabled = false;
				StatButonuYanipSonme.transform.localScale = Vector3.one;
				upgradeHatirlatilsinMi = false;
				sayacUpgradeHatirlatma = 0;
			}
			else if (InputManager.GetButtonDown("btnGamePaneldenGenelMenuPanele")){
				if (GenelMenuButonuYanipSonme.transform.localScale != Vector3.one){
					GenelMenuButonuYanipSonme.GetComponent<XTweenScale>().enabled = false;
					GenelMenuButonuYanipSonme.transform.localScale = Vector3.one;
				}
			}
			
			if (sayacUpgradeHatirlatma > 20){
				UpgradeHatirlatmaText.enabled = false;
				UpgradeHatirlatmaText.GetComponent<XTweenColor>().enabled = false;
				SkillSecmeButonuYanipSonme.GetComponent<XTweenScale>().enabled = false;
				SkillSecmeButonuYanipSonme.transform.localScale = Vector3.one;
				StatButonuYanipSonme.GetComponent<XTweenScale>().enabled = false;
				StatButonuYanipSonme.transform.localScale = Vector3.one;
				GenelMenuButonuYanipSonme.GetComponent<XTweenScale>().enabled = false;
				GenelMenuButonuYanipSonme.transform.localScale = Vector3.one;
				upgradeHatirlatilsinMi = false;
				sayacUpgradeHatirlatma = 0;
			}
		}
		
		
		
		// Fades the level-up text by 0.2 alpha per unscaled second, from 1 to 0 in 5 s; the
		// SeviyeAtladin coroutine disables it at 10 s.
		if (SeviyeAtladinText.enabled){
			yardimciColor = textSeviyeAtladin.color;
			yardimciColor.a = yardimciColor.a - (Time.unscaledDeltaTime*0.2f);
			textSeviyeAtladin.color = yardimciColor;
		
		}
		

		// N0 adds group separators, and commas are swapped for dots: 12345 becomes 12.345 where
		// the culture groups with commas.
		if (SkorText.text != SkorInt.ToString("N0").Replace(",",".") ){
			SkorText.text = SkorInt.ToString("N0").Replace(",",".");
		}


		
		// Values are assigned before maxValue, and a Slider clamps value to its current range, so
		// a raised maximum shows in the bar one frame later.
		OyuncuCanBari.value = OyuncuCani;
		OyuncuManaBari.value = OyuncuManasi;
		OyuncuStaminaBari.value = OyuncuStaminasi;
		
		OyuncuCanBari.maxValue = OyuncuAzamiCani;
		OyuncuManaBari.maxValue = OyuncuAzamiManasi;
		OyuncuStaminaBari.maxValue = OyuncuAzamiStaminasi;
		
		
		// Current amounts are truncated to int, and maximums are printed as floats.
		CanMiktari.text = ((int)OyuncuCanBari.value).ToString() + " / " + OyuncuAzamiCani.ToString();
		ManaMiktari.text = ((int)OyuncuManaBari.value).ToString() + " / " + OyuncuAzamiManasi.ToString();
		StaminaMiktari.text = ((int)OyuncuStaminaBari.value).ToString() + " / " + OyuncuAzamiStaminasi.ToString();

		// Dusman Can bari
		if(oyuncuMekanikleriUI.suAnkiDusman == null){
			// With no current enemy, the enemy bar is moved to y 500 to hide it; with one it sits
			// at y 147.
			yardimciVektor = suAnkiDusmanCanBari.transform.localPosition;
			yardimciVektor.y = 500;
			suAnkiDusmanCanBari.transform.localPosition = yardimciVektor;
		} else {
			
			HasarVer suAnkiDusmanHasarver = oyuncuMekanikleriUI.suAnkiDusman.GetComponent<HasarVer>();
			
			if(suAnkiDusmanCanBari.maxValue != suAnkiDusmanHasarver.azamiCan){
				suAnkiDusmanCanBari.maxValue = suAnkiDusmanHasarver.azamiCan;
			}
			
			suAnkiDusmanCanBari.value = suAnkiDusmanHasarver.Can;
			suAnkiDusmanCanMiktari.text = (int)suAnkiDusmanCanBari.value + " / " + suAnkiDusmanHasarver.azamiCan;
			
			yardimciVektor = suAnkiDusmanCanBari.transform.localPosition;
			yardimciVektor.y = 147;
			suAnkiDusmanCanBari.transform.localPosition = yardimciVektor;
			
			// Spawner Mobadi
			if (!suAnkiDusmanHasarver.skirmishModdaMi){
			// The enemy's parent supplies the name: a Spawner in normal mode, a BuyuluKuleSpawner
			// in skirmish mode.
			suAnkiDusmanCanBari.transform.GetChild(6).GetComponent<Text>().text = KALocalization.Get(oyuncuMekanikleriUI.suAnkiDusman.transform.parent.GetComponent<Spawner>().mobAdi);
			} else {
				BuyuluKuleSpawner suAnkiDusmanBuyuluKuleSpawner = oyuncuMekanikleriUI.suAnkiDusman.transform.parent.GetComponent<BuyuluKuleSpawner>();
				// Tower levels 1 to 30 map to mobAdlari[level-1]; higher levels wrap every 30, so
				// level 31 uses index 0 and level 45 uses index 14.
				if (suAnkiDusmanBuyuluKuleSpawner.buyuluKuleSeviyesi < 31) {
					suAnkiDusmanCanBari.transform.GetChild(6).GetComponent<Text>().text = KALocalization.Get(suAnkiDusmanBuyuluKuleSpawner.mobAdlari[suAnkiDusmanBuyuluKuleSpawner.buyuluKuleSeviyesi-1]);
				} else {
					suAnkiDusmanCanBari.transform.GetChild(6).GetComponent<Text>().text = KALocalization.Get(suAnkiDusmanBuyuluKuleSpawner.mobAdlari[(suAnkiDusmanBuyuluKuleSpawner.buyuluKuleSeviyesi-1)%30]);
				}
			}
			
			
		}
		
		// Health is clamped at 0 and death is latched here; olduMu stays true until the respawn
		// button clears it.
		if(OyuncuCani <= 0){
			OyuncuCani = 0;
			olduMu = true;
		}
		
		// On every dead frame: clear the current enemy and combat state, and turn off the cooldown
		// image and overlay at index 1 and the skill effect flag.
		if (olduMu){
			oyuncuMekanikleriUI.suAnkiDusman = null;
			oyuncuMekanikleriUI.cdPerdeleri[1].enabled = false;
			oyuncuMekanikleriUI.cdler[1].enabled = false;
			GetComponent<SkillBuyuEfektiKontrol>().efektOzelSaldiri_2_2_OlustuMu = false;
			if (oyuncuMekanikleriUI.oyuncuKavgadaMi){
				oyuncuMekanikleriUI.oyuncuKavgadaMi = false;
			}
			if (OlunceCikanMenu.transform.localPosition != Vector3.zero){
				OlunceCikanMenu.gameObject.SetActive(true);
				OlunceCikanMenu.transform.localPosition = Vector3.zero;
			}
			// The game panel's position shows whether this death has been handled, so the penalty
			// is applied and saved once per death.
			if (GamePanel.transform.localPosition != new Vector3(0,4000,0)){
				GamePanel.gameObject.SetActive(false);
				GamePanel.transform.localPosition = new Vector3(0,4000,0);
				
				// Integer math: score 1000 loses 1000/20 = 50, and experience 400 loses 400*15/100
				// = 60.
				kaybedilenAltin = SkorInt/20;
				kaybedilenTecrube = TecrubeInt*15/100;
				
				SkorInt = SkorInt - kaybedilenAltin;
				TecrubeInt = TecrubeInt - kaybedilenTecrube;
				
				ObscuredPrefs.SetInt("SkorInt", SkorInt);
				ObscuredPrefs.SetInt("OyuncuTecrubesi", TecrubeInt);
				
				KaybedilenAltinText.text = KALocalization.Get("KaybedilenAltin") + " : " + kaybedilenAltin.ToString();
				KaybedilenTecrubeText.text = KALocalization.Get("KaybedilenTecrube") + " : " + kaybedilenTecrube.ToString();
				
				var yardimciSELDENO = SELDENOAdMediationManager.GetComponent<SELDENOAdMediationManager>();
				
				
				// The recovery image and text on the mediation manager are repositioned and
				// relabelled for this death.
				yardimciSELDENO.imgKaybedilenleriGeriKazan.transform.localPosition = new Vector3(71.42f, -41.1f, 0);
				yardimciSELDENO.txtKaybedilenleriGeriKazan.transform.localPosition = new Vector3(-64.3f, -41.25f, 0);
				yardimciSELDENO.txtKaybedilenleriGeriKazan.text = KALocalization.Get("KaybedilenleriKurtar");
			}
			
			// Respawn opens the loader panel, restores the animator speed, hides the death menu
			// and resets attacker counts on the player and on companions travelling with it.
			if (InputManager.GetButtonDown("RespawnButonu")){
				respawnLoaderPanelAcikMi = true;

				// respawn
				RespawnLoaderPanel.SetActive(true);
				GetComponent<Animator>().speed = 1;
				RespawnLoaderPanel.transform.localPosition = Vector3.zero;
				OlunceCikanMenu.gameObject.SetActive(false);
				OlunceCikanMenu.transform.localPosition = new Vector3(0,4000,0);
				oyuncuMekanikleriUI.saldiranDusmanlar = 0;
				
				// Respawn icin gerekli degisikliklerin yoldaslara kopyalanmasi
				for (int j = 0; j < oyuncuMekanikleriUI.yoldaslar.Length; j++){
					if (oyuncuMekanikleriUI.yoldaslar[j] != null){
						Yoldas suAnkiYoldasYoldasScripti = oyuncuMekanikleriUI.yoldaslar[j].GetComponent<Yoldas>();
						if (suAnkiYoldasYoldasScripti.oyuncuylaBirlikteMi){
							suAnkiYoldasYoldasScripti.saldiranDusmanlar = 0;
						}
					}
				}
				
				
			
				// The player is refilled to maximum, then Yukle moves it back to the saved spot or
				// checkpoint and reloads the already reduced score and experience.
				oyuncuMekanikleriUI.yereYigildiMi = false;
				oyuncuMekanikleriUI.olmeSayaci = 0;
				olduMu = false;
				OyuncuCani =  OyuncuAzamiCani;
				OyuncuManasi =  OyuncuAzamiManasi;
				OyuncuStaminasi =  OyuncuAzamiStaminasi;
				Yukle();
				
				
					// In the scene at build index 4 the tower spawner is told to create its
					// enemies again.
					if (Application.loadedLevel == 4){
						BuyuluKuleSpawner SahnedekiSpawner =  FindObjectOfType<BuyuluKuleSpawner>();
						SahnedekiSpawner.DusmanlariOlustur();
					}
		
				
				
			} else if (InputManager.GetButtonDown("OyundanCikmaButonu")){
				// Quitting from the death menu loads MainMenu; the penalty has already been saved.
				Application.LoadLevel("MainMenu");
			}
			
		} else 
		// OLMEDIYSE
		{
			
			// Living branch: fast running costs stamina per second; the clamp below stops it at 0.
			if (oyuncuMekanikleriUI.yetenekHizliKossunMu){
			OyuncuStaminasi -= Time.deltaTime*kosmaStaminaMasrafi;
			}
			
			// Respawn loader panel
			if (respawnLoaderPanelAcikMi){
			// The loader bar gains 0.165 per second. Image.fillAmount clamps to 1, so it is full
			// after about 6 s and the panel closes at 8 s.
			RespawnLoaderPanel.transform.GetChild(2).transform.GetChild(2).GetComponent<Image>().fillAmount = RespawnLoaderPanel.transform.GetChild(2).transform.GetChild(2).GetComponent<Image>().fillAmount + (Time.deltaTime*0.165f);
			sayacRespawnLoaderPanel = sayacRespawnLoaderPanel + Time.deltaTime;
				if (sayacRespawnLoaderPanel > 8){
					respawnLoaderPanelAcikMi = false;
					sayacRespawnLoaderPanel = 0;
					
					GamePanel.gameObject.SetActive(true);
					GamePanel.transform.localPosition = Vector3.zero;
					RespawnLoaderPanel.SetActive(false);
					RespawnLoaderPanel.transform.localPosition = new Vector3(0,4000,0);
					OlunceCikanMenu.gameObject.SetActive(false);
					OlunceCikanMenu.transform.localPosition = new Vector3(0,4000,0);
					RespawnLoaderPanel.transform.GetChild(2).transform.GetChild(2).GetComponent<Image>().fillAmount = 0;
					
				}
		}
			// Mana potion kutusu;
			if (InputManager.GetButtonDown("btnManaPotion")){
			// The press flag is set even if no potion is drunk; it drives the half-second
			// coroutine further down.
			manaButonunaBasildiMi = true;
			if (OyuncuManasi < OyuncuAzamiManasi){
				if (manaPotMiktari > 0){
						if (!manaPotCdDeMi) {					

							// Mana may pass the maximum here; the regeneration clamp later in this
							// frame cuts it back.
							OyuncuManasi += 75;
							manaPotMiktari--;
							ObscuredPrefs.SetInt("ManaPotMiktari", manaPotMiktari);
							ManaPotMiktariText.text = manaPotMiktari.ToString();
							ManaPotAudioSourceSlotu.audio.clip = null;
							ManaPotAudioSourceSlotu.audio.clip = sfxPotlar[0];
							ManaPotAudioSourceSlotu.audio.Play();

							manaPotCdDeMi = true;
							manaPotCdPerdesi.enabled = true;
							manaPotCdPerdesi.fillAmount = 1;

							// Efekt
							yardimciObje = Instantiate(ManaPotEfekt,Vector3.zero,Quaternion.identity) as GameObject;
							yardimciObje.transform.SetParent(myTransform);
							yardimciObje.transform.localPosition = new Vector3(0,1,0);
							Destroy(yardimciObje,2);
						
							// The low-supply reminder fires only when the count lands exactly on
							// 3, not on every later use.
							if (manaPotMiktari == 3){
								potBittiHatirlatilsinMi = true;
								PotBittiHatirlatmaText.enabled = true;
								PotBittiHatirlatmaText.GetComponent<XTweenColor>().enabled = true;
								BuyuluMarketYanipSonme.GetComponent<XTweenScale>().enabled = true;
								PotBittiHatirlatmaText.text = KALocalization.Get("ManaPotBitmekUzereHatirlatma");
								sayacPotBittiHatirlatma = 0;
							}
						}
				}else if (!ManaPotuYokText.enabled){
					// Checking the text's enabled state stops repeated presses from stacking
					// coroutines while the 2 s message is visible.
					StartCoroutine(ManaPotuYok());
					potBittiHatirlatilsinMi = true;
					PotBittiHatirlatmaText.enabled = true;
					PotBittiHatirlatmaText.GetComponent<XTweenColor>().enabled = true;
					BuyuluMarketYanipSonme.GetComponent<XTweenScale>().enabled = true;
					PotBittiHatirlatmaText.text = KALocalization.Get("ManaPotBittiHatirlatma");
					sayacPotBittiHatirlatma = 0;
				}
			} else if (!ManaZatenDoluText.enabled) {
					// Mana already full: a 2 s message, shown once at a time.
					StartCoroutine(ManaZatenDolu());
			}
		}
			
			// Health potion...
			if (InputManager.GetButtonDown("btnHealPotion")){
			// Heal potion: the following check decides if anyone needs healing before any potion
			// is used.
			canButonunaBasildiMi = true;
				
			// The heal potion can be used when the player is below maximum or a companion with the player is
			// more than 1 below its maximum. The one-point margin keeps a nearly full companion from
			// consuming a potion.
			bool canPotuGerekliMi = false;
			if (OyuncuCani < OyuncuAzamiCani){
				canPotuGerekliMi = true;
			} else {
				for (int j = 0; j < oyuncuMekanikleriUI.yoldaslar.Length; j++){
					if (oyuncuMekanikleriUI.yoldaslar[j] != null){
						Yoldas suAnkiYoldasYoldasScripti = oyuncuMekanikleriUI.yoldaslar[j].GetComponent<Yoldas>();
						if (suAnkiYoldasYoldasScripti.oyuncuylaBirlikteMi && suAnkiYoldasYoldasScripti.yoldasCani < suAnkiYoldasYoldasScripti.yoldasAzamiCani - 1){
							canPotuGerekliMi = true;
						}
					}
				}
			}
				
			// One potion heals the player and each companion travelling with it that is more than
			// 1 below its maximum, each by 75. The player's glow effect appears only if the player
			// itself was hurt.
			if (canPotuGerekliMi){
				if (healPotMiktari > 0){
						if (!healPotCdDeMi) {
							// Efekt
							if (OyuncuCani < OyuncuAzamiCani){
								yardimciObje_2 = Instantiate(HealPotEfekt,Vector3.zero,Quaternion.identity) as GameObject;
								yardimciObje_2.transform.SetParent(myTransform);
								yardimciObje_2.transform.localPosition = new Vector3(0,1,0);
								Destroy(yardimciObje_2,2);
							}
						
							for (int j = 0; j < oyuncuMekanikleriUI.yoldaslar.Length; j++){
								if (oyuncuMekanikleriUI.yoldaslar[j] != null){
									Yoldas suAnkiYoldasYoldasScripti = oyuncuMekanikleriUI.yoldaslar[j].GetComponent<Yoldas>();
									if (suAnkiYoldasYoldasScripti.oyuncuylaBirlikteMi){
										if (suAnkiYoldasYoldasScripti.yoldasCani < suAnkiYoldasYoldasScripti.yoldasAzamiCani - 1){
											suAnkiYoldasYoldasScripti.yoldasCani += 75;
											yardimciObje_2 = Instantiate(HealPotEfekt,Vector3.zero,Quaternion.identity) as GameObject;
											yardimciObje_2.transform.SetParent(oyuncuMekanikleriUI.yoldaslar[j].transform);
											yardimciObje_2.transform.localPosition = new Vector3(0,1,0);
											Destroy(yardimciObje_2,2);
										}
									}
								}
							}
							
							// The player always gets +75 here, even when only a companion needed
							// it; the clamp later in the frame keeps it at the maximum.
							OyuncuCani += 75;
							healPotMiktari--;
							ObscuredPrefs.SetInt("HealPotMiktari", healPotMiktari);
							HealPotMiktariText.text = healPotMiktari.ToString();
							HealPotAudioSourceSlotu.audio.clip = null;
							HealPotAudioSourceSlotu.audio.clip = sfxPotlar[1];
							HealPotAudioSourceSlotu.audio.Play();


							healPotCdDeMi = true;
							healPotCdPerdesi.enabled = true;
							healPotCdPerdesi.fillAmount = 1;
							
							// Like the mana case, the low-supply reminder fires only when exactly
							// 3 heal potions remain.
							if (healPotMiktari == 3){
								potBittiHatirlatilsinMi = true;
								PotBittiHatirlatmaText.enabled = true;
								PotBittiHatirlatmaText.GetComponent<XTweenColor>().enabled = true;
								BuyuluMarketYanipSonme.GetComponent<XTweenScale>().enabled = true;
								PotBittiHatirlatmaText.text =  KALocalization.Get("HealPotBitmekUzereHatirlatma");
								sayacPotBittiHatirlatma = 0;
							}
						}
				}else if (!CanPotuYokText.enabled){
					// No heal potions left: a 2 s message plus the store reminder that sends the
					// player to the shop.
					StartCoroutine(CanPotuYok());
					potBittiHatirlatilsinMi = true;
					PotBittiHatirlatmaText.enabled = true;
					PotBittiHatirlatmaText.GetComponent<XTweenColor>().enabled = true;
					BuyuluMarketYanipSonme.GetComponent<XTweenScale>().enabled = true;
					PotBittiHatirlatmaText.text = KALocalization.Get("HealPotBittiHatirlatma");
					sayacPotBittiHatirlatma = 0;
				}
			} else if (!CanZatenDoluText.enabled) {
					StartCoroutine(CanZatenDolu());
			}
			
			// Local flag, cleared for clarity; it is rebuilt on the next press.
			canPotuGerekliMi = false;
		}
			
			// Pot bitti hatirlatmasi
			if (potBittiHatirlatilsinMi){
				// The potion reminder ends on the store button or after 10 unscaled seconds, and
				// the store button's scale is reset to 1.
				sayacPotBittiHatirlatma = sayacPotBittiHatirlatma + Time.unscaledDeltaTime;
				if (InputManager.GetButtonDown("MagicStoreButon")){
					PotBittiHatirlatmaText.enabled = false;
					PotBittiHatirlatmaText.GetComponent<XTweenColor>().enabled = false;
					BuyuluMarketYanipSonme.GetComponent<XTweenScale>().enabled = false;
					BuyuluMarketYanipSonme.transform.localScale = Vector3.one;
					potBittiHatirlatilsinMi = false;
					sayacPotBittiHatirlatma = 0;
				}
				if (sayacPotBittiHatirlatma > 10){
					PotBittiHatirlatmaText.enabled = false;
					PotBittiHatirlatmaText.GetComponent<XTweenColor>().enabled = false;
					BuyuluMarketYanipSonme.GetComponent<XTweenScale>().enabled = false;
					BuyuluMarketYanipSonme.transform.localScale = Vector3.one;
					potBittiHatirlatilsinMi = false;
					sayacPotBittiHatirlatma = 0;
				}
			}
			
			
			// The running flags stop a new half-second coroutine from starting while one is still
			// waiting.
			if (manaButonunaBasildiMi && !manaButonunaBasildiMiCrCalisiyorMu){
				StartCoroutine(ManaYenilemeButonu());
			}

			if (canButonunaBasildiMi && !canButonunaBasildiMiCrCalisiyorMu){
				StartCoroutine(CanYenilemeButonu());
			}

			// Regeneration runs before clamping, so potion overshoot and regen overshoot are both
			// capped in the same frame.
			if (OyuncuCani < OyuncuAzamiCani) {
				OyuncuCani += Time.deltaTime * canYenilemeKatsayisi;
			}
			if (OyuncuCani > OyuncuAzamiCani) {
				OyuncuCani = OyuncuAzamiCani;
			}
			if (OyuncuManasi < OyuncuAzamiManasi) {
				OyuncuManasi += Time.deltaTime * manaYenilemeKatsayisi;
			}
			if (OyuncuManasi > OyuncuAzamiManasi) {
				OyuncuManasi = OyuncuAzamiManasi;
			}
			
			// hizli kosma kullanmiyosa
			if (OyuncuStaminasi < OyuncuAzamiStaminasi && !oyuncuMekanikleriUI.blokIdleDami && !oyuncuMekanikleriUI.yetenekHizliKossunMu) {
				// Stamina refills only while not blocking and not fast running.
				OyuncuStaminasi += Time.deltaTime * staminaYenilemeKatsayisi;
			}
			if (OyuncuStaminasi > OyuncuAzamiStaminasi) {
				OyuncuStaminasi = OyuncuAzamiStaminasi;
			}
			if (OyuncuStaminasi < 0) {
				// Running out of stamina forces fast running and both blocking flags off in
				// OyuncuMekanikleriUI.
				OyuncuStaminasi = 0;
				oyuncuMekanikleriUI.hizliKosabilirMi = false;
				oyuncuMekanikleriUI.blokIdleDami = false;
				oyuncuMekanikleriUI.bloklasinMi = false;
				
			}
		}
		
	}
	
	/// <summary>
	/// Restores the player's placement and progress. Placement is skipped in skirmish mode, but the
	/// score, experience, level and potion counts at the end are always reloaded. It depends on
	/// myTransform and oyuncuMekanikleriUI already being set.
	/// </summary>
	void Yukle(){
		if (!skirmishModdaMi){
			
			//skirmish olmadige
			
			//Check pointten baslayacak mi kontrol
			if (sahneAdi == "Realm1")
			{
				// Each realm keeps its own checkpoint key; 0 means no checkpoint was reached.
				suAnkiCheckPointColliderSirasi = PlayerPrefs.GetInt("CheckPointColliderSirasi",0);

			} else if (sahneAdi == "Realm2")
			{
				suAnkiCheckPointColliderSirasi = PlayerPrefs.GetInt("CheckPointColliderSirasi_2",0);

			}

			// With no checkpoint, the player goes to the saved per-realm coordinates, or to fixed
			// defaults if none were saved.
			if (suAnkiCheckPointColliderSirasi == 0){
				
				if (sahneAdi == "Realm1")
				{
					myTransform.position = new Vector3(PlayerPrefs.GetFloat("OyuncuKonumuX",-895.2f),
					                                   PlayerPrefs.GetFloat("OyuncuKonumuY",22f), 
					                                   PlayerPrefs.GetFloat("OyuncuKonumuZ",924.3f));

				} else if (sahneAdi == "Realm2")
				{
					myTransform.position = new Vector3(PlayerPrefs.GetFloat("OyuncuKonumuX_2",-549.74f),
					                                   PlayerPrefs.GetFloat("OyuncuKonumuY_2",23.751f), 
					                                   PlayerPrefs.GetFloat("OyuncuKonumuZ_2",223.45f));
				}

				// Oyuncu yoldas bagli mi ?
				for (int j = 0; j < oyuncuMekanikleriUI.yoldaslar.Length; j++){
					// Companions travelling with the player are placed at fixed offsets by
					// yoldasID: 5 at (+2.5, 0, +1.5), 4 at (-2.5, 0, 0), 3 at (0, 0, +2.5), 2 at
					// (-1.5, 0, +3), 1 at (+2.5, 0, 0).
					if (oyuncuMekanikleriUI.yoldaslar[j] != null){
						Yoldas suAnkiYoldasYoldasScripti = oyuncuMekanikleriUI.yoldaslar[j].GetComponent<Yoldas>();
						if (suAnkiYoldasYoldasScripti.oyuncuylaBirlikteMi){
							
							int yoldasID = suAnkiYoldasYoldasScripti.yoldasID;
							NavMeshAgent suAnkiYoldasNavMeshAgent = oyuncuMekanikleriUI.yoldaslar[j].GetComponent<NavMeshAgent>();
							if (yoldasID == 5){
							// The NavMeshAgent is turned off so the transform can be moved
							// directly, then turned back on at the new spot.
							suAnkiYoldasNavMeshAgent.enabled = false;
							oyuncuMekanikleriUI.yoldaslar[j].transform.position = new Vector3(myTransform.position.x + 2.5f,
							                                                    									myTransform.position.y,
							                                                    									myTransform.position.z + 1.5f);
							suAnkiYoldasNavMeshAgent.enabled = true;
							} else // Yoldas ID = 4
							
							if (yoldasID == 4){
							suAnkiYoldasNavMeshAgent.enabled = false;
							oyuncuMekanikleriUI.yoldaslar[j].transform.position = new Vector3(myTransform.position.x - 2.5f,
							                                                    									myTransform.position.y,
							                                                    									myTransform.position.z);
							suAnkiYoldasNavMeshAgent.enabled = true;
							} else // Yoldas ID = 3
							
							if (yoldasID == 3){
							suAnkiYoldasNavMeshAgent.enabled = false;
							oyuncuMekanikleriUI.yoldaslar[j].transform.position = new Vector3(myTransform.position.x,
							                                                    									myTransform.position.y,
							                                                    									myTransform.position.z + 2.5f);
							suAnkiYoldasNavMeshAgent.enabled = true;
							} else // Yoldas ID = 2
							
							if (yoldasID == 2){
							suAnkiYoldasNavMeshAgent.enabled = false;
							oyuncuMekanikleriUI.yoldaslar[j].transform.position = new Vector3(myTransform.position.x - 1.5f,
							                                                    									myTransform.position.y,
							                                                    									myTransform.position.z + 3);
							suAnkiYoldasNavMeshAgent.enabled = true;
							} else // Yoldas ID = 1
							
							if (yoldasID == 1){
							suAnkiYoldasNavMeshAgent.enabled = false;
							oyuncuMekanikleriUI.yoldaslar[j].transform.position = new Vector3(myTransform.position.x + 2.5f,
							                                                    									myTransform.position.y,
							                                                    									myTransform.position.z);
							suAnkiYoldasNavMeshAgent.enabled = true;
							}
						}
					}
				}
				
				// check pointten gidecekse
			} else {
				// With a checkpoint, KonumBelirle picks the spawn point; companions are then
				// placed with the same offsets as above.
				myTransform.position = KonumBelirle();
				
				// Oyuncu yoldas bagli mi ?
				for (int j = 0; j < oyuncuMekanikleriUI.yoldaslar.Length; j++){
					if (oyuncuMekanikleriUI.yoldaslar[j] != null){
						Yoldas suAnkiYoldasYoldasScripti = oyuncuMekanikleriUI.yoldaslar[j].GetComponent<Yoldas>();
						if (suAnkiYoldasYoldasScripti.oyuncuylaBirlikteMi){
							
							int yoldasID = suAnkiYoldasYoldasScripti.yoldasID;
							NavMeshAgent suAnkiYoldasNavMeshAgent = oyuncuMekanikleriUI.yoldaslar[j].GetComponent<NavMeshAgent>();
							if (yoldasID == 5){
							suAnkiYoldasNavMeshAgent.enabled = false;
							oyuncuMekanikleriUI.yoldaslar[j].transform.position = new Vector3(myTransform.position.x + 2.5f,
							                                                    									myTransform.position.y,
							                                                    									myTransform.position.z + 1.5f);
							suAnkiYoldasNavMeshAgent.enabled = true;
							} else // Yoldas ID = 4
							
							if (yoldasID == 4){
							suAnkiYoldasNavMeshAgent.enabled = false;
							oyuncuMekanikleriUI.yoldaslar[j].transform.position = new Vector3(myTransform.position.x - 2.5f,
							                                                    									myTransform.position.y,
							                                                    									myTransform.position.z);
							suAnkiYoldasNavMeshAgent.enabled = true;
							} else // Yoldas ID = 3
							
							if (yoldasID == 3){
							suAnkiYoldasNavMeshAgent.enabled = false;
							oyuncuMekanikleriUI.yoldaslar[j].transform.position = new Vector3(myTransform.position.x,
							                                                    									myTransform.position.y,
							                                                    									myTransform.position.z + 2.5f);
							suAnkiYoldasNavMeshAgent.enabled = true;
							} else // Yoldas ID = 2
							
							if (yoldasID == 2){
							suAnkiYoldasNavMeshAgent.enabled = false;
							oyuncuMekanikleriUI.yoldaslar[j].transform.position = new Vector3(myTransform.position.x - 1.5f,
							                                                    									myTransform.position.y,
							                                                    									myTransform.position.z + 3);
							suAnkiYoldasNavMeshAgent.enabled = true;
							} else // Yoldas ID = 1
							
							if (yoldasID == 1){
							suAnkiYoldasNavMeshAgent.enabled = false;
							oyuncuMekanikleriUI.yoldaslar[j].transform.position = new Vector3(myTransform.position.x + 2.5f ,
							                                                    									myTransform.position.y,
							                                                    									myTransform.position.z);
							suAnkiYoldasNavMeshAgent.enabled = true;
							}
						}
					}
				}
			}
		}
		
		// skirmis olsa da gecerli
		SkorInt = ObscuredPrefs.GetInt("SkorInt",300);
		// Defaults for a fresh save: 300 score, level 1, no experience, 10 of each potion.
		TecrubeInt = ObscuredPrefs.GetInt("OyuncuTecrubesi",0);
		OyuncuLeveli = ObscuredPrefs.GetInt("OyuncuLeveli",1);
		healPotMiktari = ObscuredPrefs.GetInt("HealPotMiktari",10);
		manaPotMiktari = ObscuredPrefs.GetInt("ManaPotMiktari",10);
		HealPotMiktariText.text = healPotMiktari.ToString();
		ManaPotMiktariText.text = manaPotMiktari.ToString();
		
		// Score and level are also copied into plain PlayerPrefs under two key names each.
		PlayerPrefs.SetInt("Gold",SkorInt);
		PlayerPrefs.SetInt("PlayerLevel",OyuncuLeveli);
		PlayerPrefs.SetInt("Altin",SkorInt);
		PlayerPrefs.SetInt("OyuncuSeviyesi",OyuncuLeveli);
		
		
	}
	
	/// <summary>
	/// Returns the point in the checkpoint's array nearest to the saved position. Indexes other
	/// than 1 to 4 return a fixed per-realm fallback.
	/// </summary>
	Vector3 KonumBelirle(){
		
		Vector3 enYakinNokta = Vector3.zero;
		// The search starts at 10000, so an empty array, or points all 10000 or more away, returns
		// Vector3.zero.
		float enKisaMesafe = 10000f;
		
		
		if (sahneAdi == "Realm1")
		{
			// The saved position is only used as a reference for the nearest-point search, not as
			// the spawn point itself.
			Vector3 suAnkiKonum = new Vector3( PlayerPrefs.GetFloat("OyuncuKonumuX",-885.82f),
			                                  PlayerPrefs.GetFloat("OyuncuKonumuY",21.73666f),
			                                  PlayerPrefs.GetFloat("OyuncuKonumuZ",926.75f));
			if ( suAnkiCheckPointColliderSirasi == 1){
				
				for (int j = 0 ; j < CheckPointNoktalari_1.Length; j++){
					// Strict less-than, so on a tie the earliest point in the array wins.
					if (Vector3.Distance(suAnkiKonum,CheckPointNoktalari_1[j]) < enKisaMesafe){
						enKisaMesafe = Vector3.Distance(suAnkiKonum,CheckPointNoktalari_1[j]);
						enYakinNokta = CheckPointNoktalari_1[j];
					}
				}

				
				return enYakinNokta;
				
			} else if ( suAnkiCheckPointColliderSirasi == 2){
				
				for (int j = 0 ; j < CheckPointNoktalari_2.Length; j++){
					if (Vector3.Distance(suAnkiKonum,CheckPointNoktalari_2[j]) < enKisaMesafe){
						enKisaMesafe = Vector3.Distance(suAnkiKonum,CheckPointNoktalari_2[j]);
						enYakinNokta = CheckPointNoktalari_2[j];
					}
				}
				
				return enYakinNokta;
				
			} else if ( suAnkiCheckPointColliderSirasi == 3){
				
				for (int j = 0 ; j < CheckPointNoktalari_3.Length; j++){
					if (Vector3.Distance(suAnkiKonum,CheckPointNoktalari_3[j]) < enKisaMesafe){
						enKisaMesafe = Vector3.Distance(suAnkiKonum,CheckPointNoktalari_3[j]);
						enYakinNokta = CheckPointNoktalari_3[j];
					}
				}
				
				return enYakinNokta;
				
			} else if ( suAnkiCheckPointColliderSirasi == 4){
				
				for (int j = 0 ; j < CheckPointNoktalari_4.Length; j++){
					if (Vector3.Distance(suAnkiKonum,CheckPointNoktalari_4[j]) < enKisaMesafe){
						enKisaMesafe = Vector3.Distance(suAnkiKonum,CheckPointNoktalari_4[j]);
						enYakinNokta = CheckPointNoktalari_4[j];
					}
				}
				
				return enYakinNokta;
			}
			
			return new Vector3(-816f, 17f, 813f);


		} else {
		 
			// Used for Realm2 and for any scene not named Realm1. It reads the checkpoint index
			// straight from the Realm2 key rather than from suAnkiCheckPointColliderSirasi.
			Vector3 suAnkiKonum = new Vector3( PlayerPrefs.GetFloat("OyuncuKonumuX_2",-885.82f),
			                                  PlayerPrefs.GetFloat("OyuncuKonumuY_2",21.73666f),
			                                  PlayerPrefs.GetFloat("OyuncuKonumuZ_2",926.75f));
			if ( PlayerPrefs.GetInt("CheckPointColliderSirasi_2",0) == 1){
				
				for (int j = 0 ; j < CheckPointNoktalari_1.Length; j++){
					if (Vector3.Distance(suAnkiKonum,CheckPointNoktalari_1[j]) < enKisaMesafe){
						enKisaMesafe = Vector3.Distance(suAnkiKonum,CheckPointNoktalari_1[j]);
						enYakinNokta = CheckPointNoktalari_1[j];
					}
				}
				
				return enYakinNokta;
				
			} else if ( PlayerPrefs.GetInt("CheckPointColliderSirasi_2",0) == 2){
				
				for (int j = 0 ; j < CheckPointNoktalari_2.Length; j++){
					if (Vector3.Distance(suAnkiKonum,CheckPointNoktalari_2[j]) < enKisaMesafe){
						enKisaMesafe = Vector3.Distance(suAnkiKonum,CheckPointNoktalari_2[j]);
						enYakinNokta = CheckPointNoktalari_2[j];
					}
				}
				
				return enYakinNokta;
				
			} else if ( PlayerPrefs.GetInt("CheckPointColliderSirasi_2",0) == 3){
				
				for (int j = 0 ; j < CheckPointNoktalari_3.Length; j++){
					if (Vector3.Distance(suAnkiKonum,CheckPointNoktalari_3[j]) < enKisaMesafe){
						enKisaMesafe = Vector3.Distance(suAnkiKonum,CheckPointNoktalari_3[j]);
						enYakinNokta = CheckPointNoktalari_3[j];
					}
				}
				
				return enYakinNokta;
				
			} else if ( PlayerPrefs.GetInt("CheckPointColliderSirasi_2",0) == 4){
				
				for (int j = 0 ; j < CheckPointNoktalari_4.Length; j++){
					if (Vector3.Distance(suAnkiKonum,CheckPointNoktalari_4[j]) < enKisaMesafe){
						enKisaMesafe = Vector3.Distance(suAnkiKonum,CheckPointNoktalari_4[j]);
						enYakinNokta = CheckPointNoktalari_4[j];
					}
				}
				
				return enYakinNokta;
			}
			
			return new Vector3(-549.74f,23.751f,223.45f);
		 }
		
	}
	
	
	/// <summary>
	/// Resets the alpha to 1 before enabling the text so the fade in Update starts fresh, and
	/// WaitForSeconds uses scaled time, so a pause delays the hide.
	/// </summary>
	IEnumerator SeviyeAtladin(){
		yardimciColor = textSeviyeAtladin.color;
		yardimciColor.a = 1;
		textSeviyeAtladin.color = yardimciColor;
		SeviyeAtladinText.enabled = true;
		yield return new WaitForSeconds(10);
		SeviyeAtladinText.enabled = false;
	}
	
	
	/// <summary>
	/// Clears the mana press flag 0.5 s after a press unless the button is pressed again on that
	/// exact frame; the running flag blocks overlapping runs.
	/// </summary>
	IEnumerator ManaYenilemeButonu(){
		manaButonunaBasildiMiCrCalisiyorMu = true;
		yield return new WaitForSeconds(0.5f);
		manaButonunaBasildiMiCrCalisiyorMu = false;
		if (!InputManager.GetButtonDown("btnManaPotion")){
			manaButonunaBasildiMi = false;
		}
	}
	
	IEnumerator CanYenilemeButonu(){
		canButonunaBasildiMiCrCalisiyorMu = true;
		yield return new WaitForSeconds(0.5f);
		canButonunaBasildiMiCrCalisiyorMu = false;
		if (!InputManager.GetButtonDown("btnHealPotion")){
			canButonunaBasildiMi = false;
		}
	}
	
	// Uyarilar
	IEnumerator CanZatenDolu(){
		// Each warning coroutine shows its text for 2 scaled seconds. Update checks the text's
		// enabled state so that a second copy does not start.
		CanZatenDoluText.enabled = true;
		yield return new WaitForSeconds(2);
		CanZatenDoluText.enabled = false;
	}
	
	IEnumerator ManaZatenDolu(){
		ManaZatenDoluText.enabled = true;
		yield return new WaitForSeconds(2);
		ManaZatenDoluText.enabled = false;
	}
	
	IEnumerator CanPotuYok(){
		CanPotuYokText.enabled = true;
		yield return new WaitForSeconds(2);
		CanPotuYokText.enabled = false;
	}
	
	IEnumerator ManaPotuYok(){
		ManaPotuYokText.enabled = true;
		yield return new WaitForSeconds(2);
		ManaPotuYokText.enabled = false;
	}
}
