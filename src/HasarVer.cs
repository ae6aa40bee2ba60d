using UnityEngine;

/// <summary>
/// An enemy's health. In skirmish mode (the tower) the enemy stands under a BuyuluKuleSpawner instead of a
/// Spawner.
/// </summary>
public class HasarVer : MonoBehaviour {
	public float azamiCan = 100;
	public float Can = 100;
	public bool skirmishModdaMi = false;
}
