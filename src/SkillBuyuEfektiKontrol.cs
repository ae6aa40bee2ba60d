using UnityEngine;

/// <summary>
/// Tracks the player's skill spell effects.
/// </summary>
public class SkillBuyuEfektiKontrol : MonoBehaviour {
	public bool efektOzelSaldiri_2_2_OlustuMu = false;
}
