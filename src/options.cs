/*
 * Options screen. Start loads the saved state in GameState.gs and fills the labels. Each frame,
 * the achievements and leaderboard icons are swapped to match sign-in state. On a mouse or touch
 * release, a ray is cast from the main camera and the hit collider's name picks the action. Toggle
 * buttons flip a 0/1 flag in GameState.gs, rewrite every label through checkLanguage so the shown
 * state matches, then persist with Guardar. Other buttons open Play Games screens, show a stats
 * dialog or return to the title scene after a short delay.
 */
using UnityEngine;
using System.Collections;
using GooglePlayGames;

public class options: MonoBehaviour {
	/// <summary>
	/// sounds[0] is the click used by every button except back, which plays sounds[1].
	/// </summary>
	public AudioClip[] sounds;
	public GameObject[] pcElements;
	/// <summary>
	/// Slots 0, 1, 2, 4 and 5 get a setting state appended by checkLanguage; slot 3 only holds the
	/// back label.
	/// </summary>
	public EasyFontTextMesh[] text;
	public SpriteRenderer cupSprite;
	public SpriteRenderer userSprite;
	/// <summary>
	/// Index 0 is shown while the local user is signed in and index 1 otherwise; User follows the
	/// same rule.
	/// </summary>
	public Sprite[] Cup;
	public Sprite[] User;
	
	/// <summary>
	/// Cargar has to run before checkLanguage, because the labels read lan and the toggle flags
	/// from the loaded state.
	/// </summary>
	void Start () {
		GameState.gs.Cargar();
		checkLanguage();
	}
	
	void Update () {

		// Sprites de los logros y del scoring

		cupSprite.sprite = Social.localUser.authenticated ? Cup[0] : Cup[1];
		userSprite.sprite = Social.localUser.authenticated ? User[0] : User[1];

		if(Input.GetMouseButtonUp(0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			// Only objects with a 3D physics collider can be hit.
			if(Physics.Raycast(ray, out hit))
			{
				// Names are matched by substring and the checks below are not exclusive, so a name
				// containing two keywords runs both actions.
				string hitName = hit.collider.name;

				if(hitName.Contains("language"))
				{
					AudioSource.PlayClipAtPoint(sounds[0], Camera.main.transform.position);
					// lan 0 selects Spanish and any other value English; the flip sends 0 to 1 and
					// every other value to 0.
					if(GameState.gs.lan == 0) GameState.gs.lan = 1;
					else GameState.gs.lan = 0;

					// Each toggle relabels first, then saves, so the screen shows the new value
					// right away.
					checkLanguage();
					GameState.gs.Guardar();
				}
				if(hitName.Contains("notification"))
				{
					AudioSource.PlayClipAtPoint(sounds[0], Camera.main.transform.position);
					if(GameState.gs.disableNot == 0) GameState.gs.disableNot = 1;
					else GameState.gs.disableNot = 0;
					
					checkLanguage();
					GameState.gs.Guardar();
				}
				if(hitName.Contains("camera"))
				{
					AudioSource.PlayClipAtPoint(sounds[0], Camera.main.transform.position);
					if(GameState.gs.cameraM == 0) GameState.gs.cameraM = 1;
					else GameState.gs.cameraM = 0;
					
					checkLanguage();
					GameState.gs.Guardar();
				}
				if(hitName.Contains("music"))
				{
					AudioSource.PlayClipAtPoint(sounds[0], Camera.main.transform.position);
					// The advice dialog appears only when turning the feature on, in the current
					// language.
					if(GameState.gs.ownMusic == 0)
					{
						GameState.gs.ownMusic = 1;
						if(GameState.gs.lan == 0) new MobileNativeMessage("Advertencia", "Para poder reproducir tu música, asegúrate que esta se encuentra en tu carpeta 'Music' en tu dispositivo Android");
						else new MobileNativeMessage("Advice", "For playing your music, be sure that your music is in the 'music' folder in your Android device");
					}
					else GameState.gs.ownMusic = 0;
					
					checkLanguage();
					GameState.gs.Guardar();
				}
				if(hitName.Contains("particle"))
				{
					AudioSource.PlayClipAtPoint(sounds[0], Camera.main.transform.position);
					if(GameState.gs.disablePart == 0) GameState.gs.disablePart = 1;
					else GameState.gs.disablePart = 0;
					
					checkLanguage();
					GameState.gs.Guardar();
				}
				if(hitName.Contains("cup"))
				{
					AudioSource.PlayClipAtPoint(sounds[0], Camera.main.transform.position);
					// When signed out, a tap only starts authentication with an empty callback;
					// the icon change then happens through the per-frame check above.
					if (Social.localUser.authenticated) ((PlayGamesPlatform)Social.Active).ShowAchievementsUI();
					else Social.localUser.Authenticate((bool success) => { });
				}
				if(hitName.Contains("user"))
				{
					AudioSource.PlayClipAtPoint(sounds[0], Camera.main.transform.position);
					if (Social.localUser.authenticated) Social.ShowLeaderboardUI();
					else Social.localUser.Authenticate((bool success) => { });
				}
				if(hitName.Contains("stats"))
				{
					AudioSource.PlayClipAtPoint(sounds[0], Camera.main.transform.position);
					// Skill is the share of played games not ended by a fall, floored at 0 and
					// left at 100 when nothing has been played; 5 falls in 20 games gives 100 -
					// 500/20 = 75.
					float skill = 100f;
					if(GameState.gs.partidasJugadas > 0) skill = (100 - GameState.gs.partidasCaidas*100/GameState.gs.partidasJugadas) <= 0f ? 0 : (100 - GameState.gs.partidasCaidas*100/GameState.gs.partidasJugadas);
					Debug.Log(skill);
					
					if(GameState.gs.lan == 0) new MobileNativeMessage("Estadísticas", "Habilidad del jugador : "+skill+"%\n"+"Mejor puntuación nivel 1: "+GameState.gs.maxDistance1+"m\n"+"Mejor puntuación nivel 2: "+GameState.gs.maxDistance2+"m\n"+"Mejor puntuación nivel 3: "+GameState.gs.maxDistance3+"m\n"+"Mejor puntuación nivel 4: "+GameState.gs.maxDistance4+"m\n"+"Mejor puntuación nivel 5: "+GameState.gs.maxDistance5+"m\n"+"Mejor puntuación nivel 6: "+GameState.gs.maxDistance6+"m\n"+"Mejor puntuación nivel 7: "+GameState.gs.maxDistance7+"m\n"+"Mejor puntuación nivel 8: "+GameState.gs.maxDistance8+"m\n"+"Mejor puntuación nivel 9: "+GameState.gs.maxDistance9+"m\n"+"Metros recorridos totales: "+GameState.gs.totalDistance+"m\n"+"Veces que te has caído: "+GameState.gs.partidasCaidas+"\n"+"Partidas que has jugado: "+GameState.gs.partidasJugadas+"\n"+"Saltos totales: "+GameState.gs.totalSaltos+"\n");
					else new MobileNativeMessage("Stats", "Player skill : "+skill+"%\n"+"Best score level 1: "+GameState.gs.maxDistance1+"m\n"+"Best score level 2: "+GameState.gs.maxDistance2+"m\n"+"Best score level 3: "+GameState.gs.maxDistance3+"m\n"+"Best score level 4: "+GameState.gs.maxDistance4+"m\n"+"Best score level 5: "+GameState.gs.maxDistance5+"m\n"+"Best score level 6: "+GameState.gs.maxDistance6+"m\n"+"Best score level 7: "+GameState.gs.maxDistance7+"m\n"+"Best score level 8: "+GameState.gs.maxDistance8+"m\n"+"Best score level 9: "+GameState.gs.maxDistance9+"m\n"+"Total meters: "+GameState.gs.totalDistance+"m\n"+"Times you've fallen: "+GameState.gs.partidasCaidas+"\n"+"Times you've played: "+GameState.gs.partidasJugadas+"\n"+"Total jumps: "+GameState.gs.totalSaltos+"\n");
				}
				if(hitName.Contains("back"))
				{
					// Unlike the other buttons, back plays sounds[1] at full volume.
					AudioSource.PlayClipAtPoint(sounds[1], Camera.main.transform.position, 1f);
					StartCoroutine (loadLevel("MainTitle"));
				}
			}
		}
	}

	/// <summary>
	/// Waits 0.25 s after the click clip starts, then switches scene only if that scene can be
	/// loaded; otherwise nothing happens.
	/// </summary>
	IEnumerator loadLevel(string level)
	{
		yield return new WaitForSeconds(0.25f);
		if(Application.CanStreamedLevelBeLoaded(level)) Application.LoadLevel(level);
	}

	/// <summary>
	/// Each call first assigns the base text and then appends the state, so any earlier suffix is
	/// replaced and the method can be called after every toggle.
	/// </summary>
	void checkLanguage()
	{
		if(GameState.gs.lan == 0)
		{
			text[0].Text = "Idioma: ";
			text[1].Text = "Particulas: ";
			text[2].Text = "Notificaciones: ";
			text[3].Text = "Atrás";
			text[4].Text = "Movimiento de cámara: ";
			text[5].Text = "Reproducir tu carpeta de\nmúsica personal: ";
		}
		else
		{
			text[0].Text = "Language: ";
			text[1].Text = "Particles: ";
			text[2].Text = "Notifications: ";
			text[3].Text = "Go back";
			text[4].Text = "Camera movement: ";
			text[5].Text = "Play your personal music\nfolder: ";
		}

		text[0].Text += states(0);
		text[1].Text += states(1);
		text[2].Text += states(2);
		text[4].Text += states(3);
		text[5].Text += states(5);
	}

	/// <summary>
	/// Maps a label slot to its state word: 0 language, 1 particles, 2 notifications, 3 camera
	/// movement, 5 own music; any other value returns null.
	/// </summary>
	string states(int x)
	{
		string state = null;

		switch(x)
		{
			case 0:
				state = (GameState.gs.lan == 0) ? "Español" : "English";
				break;
			case 1:
				state = (GameState.gs.disablePart == 1) ? "OFF" : "ON";
				break;
			case 2:
				state = (GameState.gs.disableNot == 1) ? "OFF" : "ON";
				break;
			case 3:
				// cameraM works as a disable flag, so 1 reads as OFF.
				state = (GameState.gs.cameraM == 1) ? "OFF" : "ON";
				break;
			case 5:
				// ownMusic is the opposite of the other flags: 1 means the feature is on.
				state = (GameState.gs.ownMusic == 1) ? "ON" : "OFF";
				break;
		}

		return state;
	}
}
