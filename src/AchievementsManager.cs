using UnityEngine;

/// <summary>
/// The achievements; OyuncuUI only holds a reference to it.
/// </summary>
public class AchievementsManager : MonoBehaviour {
}
