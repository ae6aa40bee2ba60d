// Stand-in for Unity's UI components (UnityEngine.UI): plain holders of the values that src/ reads and
// writes; nothing is drawn.
namespace UnityEngine.UI {

public class Text : Behaviour {
	public string text = string.Empty;
	public Color color = new Color(1, 1, 1, 1);
}

public class Image : Behaviour {
	public float fillAmount = 1;
}

public class Slider : Behaviour {
	public float value;
	public float maxValue = 1;
}
}
