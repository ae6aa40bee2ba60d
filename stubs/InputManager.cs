// Stand-in for the Touch Controls Kit's InputManager (TouchControlsKit), a third-party asset no registry
// serves: an on-screen button's press, which the host gives with Engine.Tap, lasts one frame.
using UnityEngine;

namespace TouchControlsKit {

public static class InputManager {
	public static bool GetButtonDown(string buttonName) { return Engine.buttons.Contains(buttonName); }
}
}
