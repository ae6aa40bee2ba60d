using UnityEngine;

/// <summary>
/// A companion: whether it is with the player, its ID (1 to 5), how many enemies attack it and its health.
/// </summary>
public class Yoldas : MonoBehaviour {
	public bool oyuncuylaBirlikteMi = false;
	public int yoldasID;
	public int saldiranDusmanlar = 0;
	public float yoldasCani = 100;
	public float yoldasAzamiCani = 100;
}
