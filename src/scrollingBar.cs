/*
 * Level-select carousel that moves this transform one scrollMovement step per screen. Start
 * restores the last selected screen and marks levels cleared by best distance. It then builds
 * levelsProgress from the saved unlock flags, marks locked levels by texture and name, and sets
 * the labels. Update handles arrows, level taps, Play Games buttons and back/Escape, loading
 * scenes after a short delay. All persisted state lives in GameState.gs and is saved with Guardar
 * after unlocks and after a level is chosen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;
using System.Text.RegularExpressions;

public class scrollingBar: MonoBehaviour {
	public AudioClip[] sounds;
	[HideInInspector]
	public float scrollMovement = 9.6f;
	[HideInInspector]
	public int currentScreen;
	[HideInInspector]
	public List<int> levelsProgress = new List<int>();
	public GameObject[] levels;
	public GameObject[] pcElements;
	public GameObject left;
	public GameObject right;
	public EasyFontTextMesh lives;
	public EasyFontTextMesh items;
	public EasyFontTextMesh back;
	public EasyFontTextMesh topText;
	public SpriteRenderer cupSprite;
	public SpriteRenderer userSprite;
	public Sprite[] Cup;
	public Sprite[] User;
	/// <summary>
	/// Both texture arrays are indexed like levels.
	/// </summary>
	public Texture[] blockedLevels;
	public Texture[] unblockedLevels;
	/// <summary>
	/// es and en are indexed like levels; Start reads one entry per level, so both need at least
	/// levels.Length items.
	/// </summary>
	string[] es = new string[]{ "Bardenas Reales\n(España)", "Menorca\n(España)", "Ko Samui\n(Tailandia)", "Wulingyuan\n(China)", "Mar Serenidad\n(Luna)", "Manitoba\n(Canadá)", "Giza\n(Egipto)", "Cielo", "Ocean Beach\n(Miami)", "Nivel de práctica" };
	string[] en = new string[]{ "Bardenas Reales\n(Spain)", "Menorca\n(Spain)", "Ko Samui\n(Thailand)", "Wulingyuan\n(China)", "Serenity Sea\n(Moon)", "Manitoba\n(Canada)", "Giza\n(Egypt)", "Sky", "Ocean Beach\n(Miami)", "Practice Level" };
	/// <summary>
	/// Pairs are Spanish then English. Unlocked text appears twice, at 2/3 and at 8/9; progress
	/// value 3, the PRO-only last slot, reads as the PRO text at 6/7.
	/// </summary>
	string[] text = new string[]{ "Atrás", "Go back", "Desbloqueado", "Unblocked", "Bloqueado", "Blocked", "Sólo en la\nversión PRO", "Only in the\nPRO version", "Desbloqueado", "Unblocked" };

	void Start()
	{
		GameState.gs.Cargar();
		transform.localPosition = new Vector3(0.0f, 0.0f, 9.0f);
		// Shifting left by screen index times the step brings that screen into view; screen 2
		// moves by -19.2.
		transform.Translate(new Vector2(-GameState.gs.lastSelectedScreen*scrollMovement, 0.0f));
		
		// La variable de pantalla actual se setea con el valor de la última pantalla seleccionada
		currentScreen = GameState.gs.lastSelectedScreen;
		
		// Variables de activación de la flecha izquierda y derecha
		if(currentScreen == 0) left.SetActive(false);
		else if(currentScreen == levels.Length-1) right.SetActive(false);

		// Controlamos siempre que un nivel haya sido completado o no
		checkIfLevelIsCleared();

		// checkIfLevelIsCleared has to run first so newly earned unlocks are read, and
		// changeTopText needs levelsProgress filled.
		updateBookmarks();
		updateLevelsProgress();
		changeTopText(currentScreen);

		back.Text = GameState.gs.lan == 0 ? text[0] : text[1];

		for(int i = 0; i <= levels.Length-1; i++) levels[i].transform.Find("image").transform.Find("text").GetComponent<EasyFontTextMesh>().Text = GameState.gs.lan == 0 ? es[i] : en[i];

		// Clears the values of the last run on entering the selector.
		GameState.gs.lastAudioCamera = GameState.gs.lastVelocity = 0.0f;
		GameState.gs.lastItem = GameState.gs.lastScore = 0;
		GameState.gs.lastLevelName = string.Empty;
	}
	
	void Update()
	{
		// Sprites de los logros y del scoring
		cupSprite.sprite = Social.localUser.authenticated ? Cup[0] : Cup[1];
		userSprite.sprite = Social.localUser.authenticated ? User[0] : User[1];
		
		if(Input.GetMouseButtonUp(0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit))
			{
				string hitName = hit.collider.name;

				if(hitName.Contains("right")) moveToRight();
				if(hitName.Contains("left")) moveToLeft();
				if(hitName.Contains("Level") && !hitName.Contains("disable"))
				{	
					// Scale exactly 1 works as a guard: the first tap shrinks the level to 0.95,
					// so later taps during the load are ignored.
					if(hit.collider.gameObject.transform.localScale.x == 1)
					{
						AudioSource.PlayClipAtPoint(sounds[0], Camera.main.transform.position, 1f);
						hit.collider.gameObject.transform.localScale = new Vector3(hit.collider.gameObject.transform.localScale.x*0.95f, hit.collider.gameObject.transform.localScale.y*0.95f, hit.collider.gameObject.transform.localScale.z*0.95f);

						// The digits in the collider name pick the scene, so "Level3" becomes
						// "GameScene3". A name with no digits leaves an empty string, which
						// int.Parse rejects with an exception.
						GameState.gs.levelToLoad = "GameScene"+int.Parse(Regex.Replace(hitName, "[^0-9]", string.Empty));
						GameState.gs.Guardar();

						if(GameState.gs.lan == 0) MNP.ShowPreloader("Preparando las Cobayas", "Cargando...");
						else MNP.ShowPreloader("Loading Guinea pigs", "Loading...");
						// levelToLoad is saved before going to the guinea-pig selection scene,
						// which is the scene loaded next.
						StartCoroutine(loadLevel("ChooseGuineaPig"));
					}
				}
				if(hitName.Contains("cup"))
				{
					AudioSource.PlayClipAtPoint(sounds[0], Camera.main.transform.position);
					if (Social.localUser.authenticated) ((PlayGamesPlatform)Social.Active).ShowAchievementsUI();
					else Social.localUser.Authenticate((bool success) => { });
				}
				if(hitName.Contains("user"))
				{
					AudioSource.PlayClipAtPoint(sounds[0], Camera.main.transform.position);
					if (Social.localUser.authenticated) Social.ShowLeaderboardUI();
					else Social.localUser.Authenticate((bool success) => { });
				}
				if(hitName.Contains("back"))
				{
					AudioSource.PlayClipAtPoint(sounds[1], Camera.main.transform.position, 1f);
					StartCoroutine (loadLevel("MainTitle"));
				}	
			}
		}
		
		// The Escape key, which is also the Android back key, returns to the title like the back
		// button but plays sounds[0].
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			AudioSource.PlayClipAtPoint(sounds[0], Camera.main.transform.position, 1f);
			StartCoroutine (loadLevel("MainTitle"));
		}
	}
	
	IEnumerator loadLevel(string level)
	{
		yield return new WaitForSeconds(0.25f);
		if(Application.CanStreamedLevelBeLoaded(level)) Application.LoadLevel(level);
	}
	
	void updateBookmarks()
	{
		lives.Text = "x"+GameState.gs.life;
		items.Text = GameState.gs.puntuacionItems.ToString("n0");
	}
	
	/// <summary>
	/// Returns the best distance needed to clear levels 1 to 9; any other value comes back
	/// unchanged, so 10 returns 10.
	/// </summary>
	public static int scoreToArrive(int num)
	{
		switch(num)
		{
			case 1: num = 800; break;
			case 2: num = 1000; break;
			case 3: num = 1000; break;
			case 4: num = 900; break;
			case 5: num = 600; break;
			case 6: num = 800; break;
			case 7: num = 900; break;
			case 8: num = 1500; break;
			case 9: num = 1500; break;
		}
		return num;
	}

	/// <summary>
	/// Skips index 0 and any level whose name contains "no". Clearing level i sets its cleared flag
	/// and unlocks scene i+1, and level 9 reports the all-levels achievement. Flags are only ever
	/// set to 1 here, and the state is saved once after the loop.
	/// </summary>
	public void checkIfLevelIsCleared()
	{
		for(int i = 1; i <= levels.Length-1; i++)
		{
			if(!levels[i].name.Contains("no")) // Los niveles de práctica y del 1 al 9
			{
				switch(i)
				{
					case 1:
						// With a maxDistance1 of 850, which is at least 800, level 1 is cleared
						// and Scene2 is unlocked.
						if(GameState.gs.maxDistance1 >= scoreToArrive(i))
						{
							GameState.gs.Level1Cleared = 1;
							GameState.gs.Scene2_block = 1;
						}
					break;
					case 2:
						if(GameState.gs.maxDistance2 >= scoreToArrive(i))
						{
							GameState.gs.Level2Cleared = 1;
							GameState.gs.Scene3_block = 1;
						}
					break;
					case 3:
						if(GameState.gs.maxDistance3 >= scoreToArrive(i))
						{
							GameState.gs.Level3Cleared = 1;
							GameState.gs.Scene4_block = 1;
						}
					break;
					case 4:
						if(GameState.gs.maxDistance4 >= scoreToArrive(i))
						{
							GameState.gs.Level4Cleared = 1;
							GameState.gs.Scene5_block = 1;
						}
					break;
					case 5:
						if(GameState.gs.maxDistance5 >= scoreToArrive(i))
						{
							GameState.gs.Level5Cleared = 1;
							GameState.gs.Scene6_block = 1;
						}
					break;
					case 6:
						if(GameState.gs.maxDistance6 >= scoreToArrive(i))
						{
							GameState.gs.Level6Cleared = 1;
							GameState.gs.Scene7_block = 1;
						}
					break;
					case 7:
						if(GameState.gs.maxDistance7 >= scoreToArrive(i))
						{
							GameState.gs.Level7Cleared = 1;
							GameState.gs.Scene8_block = 1;
						}
					break;
					case 8:
						if(GameState.gs.maxDistance8 >= scoreToArrive(i))
						{
							GameState.gs.Level8Cleared = 1;
							GameState.gs.Scene9_block = 1;
						}
					break;
					case 9:
						if(GameState.gs.maxDistance9 >= scoreToArrive(i))
						{
							GameState.gs.Level9Cleared = 1;
							// ACHIEVEMENT : PASSPROOF
							Social.ReportProgress("YOUR_ACHIEVEMENT_ID_ALL_LEVELS", 100f, (bool success) => { });
						}
					break;
				}
			}
		}

		GameState.gs.Guardar();
	}
	
	void updateLevelsProgress()
	{
		// Cleared first so that each call rebuilds the list instead of appending to it.
		levelsProgress.Clear();
		levelsProgress.Add(1); // Nivel de práctica
		levelsProgress.Add(GameState.gs.Scene2_block);
		levelsProgress.Add(GameState.gs.Scene3_block);
		levelsProgress.Add(GameState.gs.Scene4_block);
		levelsProgress.Add(GameState.gs.Scene5_block);
		levelsProgress.Add(GameState.gs.Scene6_block);
		levelsProgress.Add(GameState.gs.Scene7_block);
		levelsProgress.Add(GameState.gs.Scene8_block);
		levelsProgress.Add(GameState.gs.Scene9_block);
		levelsProgress.Add(3); // Nivel exclusivo PRO (bloqueado)

		for(int i = 0; i < levels.Length; i++)
		{
			if(!levels[i].name.Contains("no")) // Los bloqueados no los tenemos en cuenta
			{
				if(levelsProgress[i] != 1)
				{
					levels[i].transform.Find("image").renderer.material.mainTexture = blockedLevels[i];
					// The "_disable" suffix makes Update ignore taps on this level; it is 8
					// characters long, which matches the cut below.
					levels[i].name = levels[i].name + "_disable";
				}
				else
				{
					// Condiciones de desbloqueo de los niveles siguiendo un patrón común
					if(levels[i].name.Contains("disable"))
					{
						levels[i].transform.Find("image").renderer.material.mainTexture = unblockedLevels[i];
						levels[i].name = levels[i].name.Substring(0, levels[i].name.Length-8);
					}
				}
			}
		}
	}
	
	void moveToRight()
	{
		// Steps only while a screen exists to the right; index levels.Length-2 is the last one
		// that can advance.
		if(currentScreen <= levels.Length-2)
		{
			if(!left.activeInHierarchy) left.SetActive(true);
			transform.Translate(new Vector2(-scrollMovement, 0.0f));
			currentScreen++;
			GameState.gs.lastSelectedScreen++;
			changeTopText(currentScreen);
			AudioSource.PlayClipAtPoint(sounds[0], Camera.main.transform.position, 1f);
		}
		
		if(currentScreen == levels.Length-1) right.SetActive(false);
	}
	
	void moveToLeft()
	{
		if(currentScreen > 0)
		{
			if(!right.activeInHierarchy) right.SetActive(true);
			transform.Translate(new Vector2(scrollMovement, 0.0f));
			currentScreen--;
			GameState.gs.lastSelectedScreen--;
			AudioSource.PlayClipAtPoint(sounds[0], Camera.main.transform.position, 1f);
			changeTopText(currentScreen);
		}
		
		if(currentScreen == 0) left.SetActive(false);
	}
	
	/// <summary>
	/// The shown number is one-based, so index 0 shows "1."; values 2 and 3 show the PRO text, and
	/// any other value leaves the text unchanged.
	/// </summary>
	void changeTopText(int x) // Funcion para cambiar el texto superior
	{
		switch(levelsProgress[x])
		{
			case 0:
			topText.Text = (x+1).ToString()+". "+(GameState.gs.lan == 0 ? text[4] : text[5]);
			break;
			case 1:
			topText.Text = (x+1).ToString()+". "+(GameState.gs.lan == 0 ? text[2] : text[3]);
			break;
			case 2:
			case 3:
			topText.Text = (x+1).ToString()+". "+(GameState.gs.lan == 0 ? text[6] : text[7]);
			break;
		}
	}
}
