using UnityEngine;

/// <summary>
/// Shows a short text in a box for some seconds. IS_ENABLED is true while it shows.
/// </summary>
public class Toast : MonoBehaviour {
	public static bool IS_ENABLED;
	private static string text;
	private static float hideTime;

	public static void showText (string aText, float seconds) {
		text = aText;
		hideTime = Time.time + seconds;
		IS_ENABLED = true;
	}

	void OnGUI () {
		if (Time.time >= hideTime) {
			IS_ENABLED = false;
		}
		if (IS_ENABLED) {
			GUI.Box (new Rect (Screen.width / 2 - 200, Screen.height - 150, 400, 50), text);
		}
	}
}
