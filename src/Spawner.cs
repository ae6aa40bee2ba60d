using UnityEngine;

/// <summary>
/// Holds the enemies of one spot as its children; mobAdi is the localization key of their name.
/// </summary>
public class Spawner : MonoBehaviour {
	public string mobAdi;
}
