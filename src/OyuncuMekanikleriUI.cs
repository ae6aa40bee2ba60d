using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's combat and movement state beside OyuncuUI: sprinting, blocking, fighting, the current
/// target, the companions and the skill cooldown overlays.
/// </summary>
public class OyuncuMekanikleriUI : MonoBehaviour {
	public bool blokIdleDami = false;
	public bool yetenekHizliKossunMu = false;
	public bool hizliKosabilirMi = true;
	public bool bloklasinMi = false;
	public bool oyuncuKavgadaMi = false;
	public bool yereYigildiMi = false;

	public GameObject[] yoldaslar;
	public GameObject suAnkiDusman;

	public Image[] cdPerdeleri;
	public Text[] cdler;

	public int saldiranDusmanlar = 0;
	public float olmeSayaci = 0;
}
