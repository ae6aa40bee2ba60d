using UnityEngine;

/// <summary>
/// The tower's spawner: each tower level has its own enemy, named by mobAdlari and made from moblar at the
/// same index.
/// </summary>
public class BuyuluKuleSpawner : MonoBehaviour {
	public int buyuluKuleSeviyesi = 1;
	public string[] mobAdlari;
	public GameObject[] moblar;

	/// <summary>
	/// Creates the current level's enemy anew as a child, with full health, after destroying the enemies
	/// still under the spawner. Levels 1 to 30 index the list directly and higher levels wrap, as the
	/// names do in OyuncuUI.
	/// </summary>
	public void DusmanlariOlustur(){
		for (int i = 0; i < transform.childCount; i++){
			Destroy(transform.GetChild(i).gameObject);
		}

		int sira = buyuluKuleSeviyesi - 1;
		if (buyuluKuleSeviyesi >= 31){
			sira = sira % 30;
		}

		GameObject dusman = Instantiate(moblar[sira], transform.position, Quaternion.identity) as GameObject;
		dusman.transform.SetParent(transform);
		HasarVer dusmanHasarVer = dusman.GetComponent<HasarVer>();
		dusmanHasarVer.Can = dusmanHasarVer.azamiCan;
		dusmanHasarVer.skirmishModdaMi = true;
	}
}
