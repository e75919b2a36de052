/*
 * Shows a cheat-code text field and keeps a screen-width scale factor. OnGUI draws the centred
 * field, uppercases its content and stores it in stringToEdit. FixedUpdate compares that text with
 * the known codes. On a match it grants a reward in GameState.gs and calls cheatActivated, which
 * resets the field, saves, shows a toast and schedules stop.
 */
using UnityEngine;

public class resizegui: MonoBehaviour {
	/// <summary>
	/// Scale relative to a 1280-pixel-wide screen: a width of 1280 gives 1.0 and 640 gives 0.5.
	/// </summary>
	public float difference = 1f;
	private string stringToEdit = string.Empty;
	bool isCheatActive;

	void FixedUpdate()
	{
		checkString();
		difference = (Screen.width/12.8f)/100f;
	}
	
	void checkString()
	{
		// While isCheatActive is set, from activation until stop runs 2.5 s later, input is not
		// matched, so one code cannot fire twice.
		if(!isCheatActive)
		{
			switch(stringToEdit.ToUpper())
			{
			case "HESOYAM":
				// HESOYAM and the two speed codes have no one-time counter, so they can fire again
				// after each 2.5 s lock ends.
				GameState.gs.puntuacionItems += 1000;
				cheatActivated();
				break;
			case "COBINATOR":
				if(GameState.gs.cheatCobinator == 0)
				{
					GameState.gs.life += 25;
					GameState.gs.cheatCobinator++;
					cheatActivated();
				}
				break;
			case "LETTUCELETTUCE":
			case "LECHUGALECHUGA":
				if(GameState.gs.cheatLettuce == 0)
				{
					GameState.gs.puntuacionItems += 500;
					GameState.gs.cheatLettuce++;
					cheatActivated();
				}
				break;
			case "EXTRA":
				if(GameState.gs.cheatCobiRun == 0)
				{
					GameState.gs.life += 1;
					GameState.gs.cheatCobiRun++;
					cheatActivated();
				}
				break;
			case "RUNFORREST":
			case "CORREFORREST":
				if(GameState.gs.cheatForrest == 0)
				{
					GameState.gs.totalDistance+= 5000;
					GameState.gs.cheatForrest++;
					cheatActivated();
				}
				break;
			case "LIFEISPASSINGMEBY":
				cheatActivated();
				// The new Time.timeScale stays in effect until some other code sets it.
				Time.timeScale = 2f;
				break;
			case "SLOWITDOWN":
				cheatActivated();
				Time.timeScale = 0.5f;
				break;
			}
		}
	}

	void cheatActivated()
	{
		isCheatActive = true;
		// ACHIEVEMENT : COFRESBROS
		Social.ReportProgress("YOUR_ACHIEVEMENT_ID_CHEAT", 100f, (bool success) => { });
		stringToEdit = GameState.gs.lan == 0 ? "Escribe un truco..." : "Write a cheat...";
		GameState.gs.Guardar();
		Toast.showText(GameState.gs.lan == 0 ? "¡Truco activado!" : "¡Cheat enabled!", 2);
		// Invoke looks the method up by name, so renaming stop breaks the unlock without a compile
		// error.
		Invoke("stop", 2.5f);
	}

	void stop()
	{
		Toast.IS_ENABLED = isCheatActive = false;
	}
	
	void Start()
	{
		stringToEdit = GameState.gs.lan == 0 ? "Escribe un truco..." : "Write a cheat...";
	}
	
	void OnGUI()
	{
		GUI.skin.textField.fontSize = 26;
		// The field is 325*difference wide and centred horizontally, and it accepts up to 1000
		// characters.
		stringToEdit = GUI.TextField(new Rect(Screen.width/2-325f*difference/2, Screen.height/2-280f*difference, 325f*difference, 50f*difference), stringToEdit.ToUpper(), 1000);
	}
}
