using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stand-in: the ad service behind the recover-losses offer is not rebuilt here. It holds the offer's
/// button image and text, which OyuncuUI places on the death menu.
/// </summary>
public class SELDENOAdMediationManager : MonoBehaviour {
	public Image imgKaybedilenleriGeriKazan;
	public Text txtKaybedilenleriGeriKazan;
}
