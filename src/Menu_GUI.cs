using UnityEngine;

public class Menu_GUI : MonoBehaviour {

	// The settings panel's flag: ButtonTouch and mainmenu open it, Back closes it.
	public static bool isAboutPress;
}
