// Stand-in for the Anti-Cheat Toolkit's ObscuredPrefs (CodeStage.AntiCheat.ObscuredTypes), a third-party
// asset no registry serves: it keeps its ints in PlayerPrefs, so PlayerPrefs.DeleteAll clears them too.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes {

public static class ObscuredPrefs {
	public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
	public static int GetInt(string key, int defaultValue) { return PlayerPrefs.GetInt(key, defaultValue); }
}
}
