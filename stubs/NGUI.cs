// Stand-in for NGUI (Tasharen's UI kit): the widgets hold what the game's scripts set on them; nothing is drawn.
// They are MonoBehaviours: `enabled` shows or hides them.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UIPanel : MonoBehaviour {
}

public class UISprite : MonoBehaviour {
	public float fillAmount = 1;
}

public class UITexture : MonoBehaviour {
	public Texture mainTexture;
}

public class UIButtonColor : MonoBehaviour {
	public enum State { Normal, Hover, Pressed, Disabled }
	public State state;
}

public class UIButton : UIButtonColor {
	public bool isEnabled = true;
}
