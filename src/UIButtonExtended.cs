using UnityEngine;

// the game's own button: NGUI's button, as the menus and the HUD use it
public class UIButtonExtended : UIButton {
}
