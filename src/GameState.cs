/* This class is assigned to GameState of Main Title.
 * It's responsible for storing the information of the game (stats, meter length, gold, etc.)
 * It save all variable in a .Prefs archive, so when you close the app you don't lose any progress.
 */
using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Every key written in Guardar must be read with the identical string in Cargar. Renaming a key on
/// one side silently resets that value for existing players.
/// </summary>
public class GameState : MonoBehaviour {

	//Apropriate instance of the object, for use of its funtions around the other scripst
	public static GameState gs;


	#region Variables
	//Used for strings in any language.
	[HideInInspector]
	private string[] language;
	//Variables used for image bonification (video)
	public float timer;
	public float timerSave;
	public bool wait4Video;

	//GuineaPig that the player is holding.
	public int guineapig;

	//Switch between camera modes M1, M2 and auto
	public int cameraM;

	//Cheats to see the awards
	//Forrest.
	public int cheatForrest;
	//Cobi Run
	public int cheatCobiRun;
	//Cobinator
	public int cheatCobinator;
	//Lettuce
	public int cheatLettuce;


	//Level name of the currently level the player plays.
	public string levelToLoad = string.Empty;
	//Last level name of the currently level the player had played
	public string lastLevelName = string.Empty;

	//Score obtained in each mission
	public int maxDistance0;
	public int maxDistance1;
	public int maxDistance2;
	public int maxDistance3;
	public int maxDistance4;
	public int maxDistance5;
	public int maxDistance6;
	public int maxDistance7;
	public int maxDistance8;
	public int maxDistance9;
	
	//Items that the player bought in the shop.
	
	public int puntuacionItems;
	
	//All played matches.
	public int partidasJugadas;
	
	//All matches lost
	public int partidasCaidas;
	
	//Check each level to see if it has been passed (for locking levels).
	public int Scene2_block;
	public int Scene3_block;
	public int Scene4_block;
	public int Scene5_block;
	public int Scene6_block;
	public int Scene7_block;
	public int Scene8_block;
	public int Scene9_block;
	
	//Last item achieved by the player in the shop.
	public int lastItem;
	
	//Number of coins to get (for the more expansive items).
	public int coin;
	
	//Where the player stores the GuineaPig.
	public int lastSelectedScreen;
	
	//Where the player selects a GuineaPig.
	public int lastSelectedGuineaPig;
	
	//Variable for remembering whether the player have bought any item for GuineaPig.
	public int cobiAccesory;
	
	//Language chosen by the player.
	public int lan;
	
	//Mute the sounds.
	public int mute;
	
	//Extra lifes of the player.
	public int life;
	
	//Reminds the player if don't remind it to make an action.
	public int remindLan;
	public int like;
	public int remindRate;
	
	//Check if the player have clicked on the "Rate Me" button inside of the game.
	public int isRated;
	public int disableNot;
	public int disablePart;
	public int ownMusic;
	
	//Remember the last notification saved by reminding the player to eat.
	private ELANNotification hungryNotification;
	
	//Cheks if the level has been passed.
	public int Level1Cleared;
	public int Level2Cleared;
	public int Level3Cleared;
	public int Level4Cleared;
	public int Level5Cleared;
	public int Level6Cleared;
	public int Level7Cleared;
	public int Level8Cleared;
	public int Level9Cleared;
	
	//Accesories for the GuineaPigs.
	public int hat0 = 1;//Start with this, don't remove or players can't continue.
	public int hat1;
	public int hat2;
	public int hat3 = 1;//Start with this, don't remove or players can't continue.
	public int hat4;
	public int hat5;
	public int hat6;
	public int hat7;
	public int hat8;
	public int hat9;
	public int hat10;
	public int hat11;
	public int hat12;
	public int hat13;
	public int multiplicador;
	public int hat14;
	
	public int lastScore;
	public int totalSaltos;
		
		//Variables for blocking GuineaPigs (you most buy them for unblocking).
	public int gp2_unblocked;
	public int gp3_unblocked;
	public int gp4_unblocked;
	public int gp5_unblocked;
	public int gp6_unblocked;
	public int gp7_unblocked;
	public int gp8_unblocked;

	//Easy way to get metter length in meters.
	public int totalDistance;
	
		public float lastVelocity;
	public float lastAudioCamera;
	public float minTime1;
	public float maxTime1;
	public float minTime2;
	public float maxTime2;
	public float minTime3;
	public float maxTime3;
	public float animatorVelocity;
	/// <summary>
	/// Both tables hold 11 entries, so level indices run from 0 to 10. For example, index 2 gives
	/// difficulty 0.0011 and speed 16.
	/// </summary>
	private float[] difMult ={0.0008f,0.001f,0.0011f, 0.0012f, 0.0013f,0.0014f, 0.0015f, 0.0016f, 0.0012f, 0.0018f, 0.0019f};
	private float[] speed = {13.5f,15.5f,16f, 16.5f, 17f,17.5f, 18f, 18.5f, 16.5f, 19.5f, 20f};
	
	/// <summary>
	/// No bounds check: x outside 0 to 10 throws IndexOutOfRangeException.
	/// </summary>
	public float levelDifficulty(int x){
		return difMult[x];
	}
	
	public float levelSpeed(int x){
		return speed[x];
	}
	#endregion
	
	#region "Methods Unity(Start, Awake, FixedUpdate, Update)."
	// Awake is called once the app is executed.
	void Awake () {
		//Checks wether the gameState is already created. In case if it is it will be destroyed automatically[ELSE].
		if (gs == null) {
			// The first instance becomes gs and persists across scenes. Play Games is activated
			// only by this instance, so duplicates destroyed below never activate it again.
			gs = this;
			//Don't destroy this object between scenes so the app can get all stats of the player and use it.
			DontDestroyOnLoad(gameObject);
			// Plugin debug logging is switched on in every build, not only in the editor.
			GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
			GooglePlayGames.PlayGamesPlatform.Activate ();
		}else if (gs != this) {
			//Auto Destroy Instance if there is one in "dentro" 
			Destroy (gameObject);
		}
	}
	
	/// <summary>
	/// Runs only while wait4Video is set. timer is the saved timerSave plus seconds since launch,
	/// so the wait carries over between sessions: 100 saved and Time.time 50 gives 150.
	/// </summary>
	void FixedUpdate(){
		if (wait4Video) {
			// The test reads the previous step's timer, so it can pass 360 for one step before the
			// reset branch runs.
			if (timer <= 360) {
				timer = timerSave + Time.time;
				// Written every physics step so a restart can resume the wait. It is truncated to
				// whole seconds, so fractions are lost on reload.
				PlayerPrefs.SetInt ("timer", (int)timer);
			} else {
				// Clears the wait both in memory and in PlayerPrefs, so the next Cargar does not
				// start it again.
				timer = timerSave = 0;
				PlayerPrefs.SetInt ("wait4Video", 0);
				PlayerPrefs.SetInt ("timer", 0);
				wait4Video=false;
			}
		}
	}



	//start is called by players authentication
	void Start () {
		//This part is to load the stats of the player since GameState became running.
		Cargar ();
		((PlayGamesPlatform)Social.Active).Authenticate((bool success) =>{}, true);
		//language for replacing text without having to create a different script for each one (only strings!).
		language = new string[40];
		// Entries come in pairs for each message: the even index is Spanish and the odd index is
		// English.
		language [0] = "¡Has superado tu récord!";
		language [1] = "You've beaten your record!";
		language [2] = "Récord: ";
		language [3] = "Record: ";
		language [4] = "¡Nivel superado!";
		language [5] = "Level Beaten!";
		language [6] = "¡Toca para probar suerte!";
		language [7] = "Touch here for try luck!";
		language [8] = "Recompensa: ";
		language [9] = "Reward: ";
		language [10] = " Lechugas";
		language [11] = " Lettuces";
		language [12] = " Lechugas de bonificación: ";
		language [13] = " Bonus Lettuces: ";
		language [14] = "¡Has encontrado una moneda!\n\rPrueba suerte y consigue premios:";
		language [15] = "You found a coin! Try your\n\rluck and get awards:";
		language [16] = "Probar suerte";
		language [17] = "Try your luck";
		language [18] = "¿Quieres salvar a la cobaya?";
		language [19] = "You want to save the\nguinea pig?";
		// Indices 20 and 21 break the language pairing: both are price labels shown whatever lan
		// is set to.
		language [20] = "500";//mostramos el precio en pantalla, aunque se ponga manual 
		language [21] = "1000";
		language [22] = "Obtener más";
		language [23] = "Get more";
		language [24] = "¡Vaya! No has superado tu récord";
		language [25] = "You've not beaten your record";
		language [26] = "¡100 Lechugas!";
		language [27] = "100 Lettuces!";
		language [28] = "¡1 Vida!";
		language [29] = "1 Live!";
		language [30] = "¡350 Lechugas!";
		language [31] = "350 Lettuces!";
		language [32] = "¿Quieres comprar\nesta cobaya por\n";
		language [33] = "Do you want to\nbuy this guinea pig\nfor ";
		language [34] = "¿Quieres comprar\neste accesorio por\n";
		language [35] = "Do you want to\nbuy this accesory\nfor ";
		language [36] = "¡Has igualado tu récord!";
		language [37] = "You've equalized your record!";
		language [38] = "¡Ya has superado este nivel!";
		language [39] = "You've already completed this level!";
		// Opening the app cancels the reminders scheduled when the player last left through
		// Update.
		hungryNotification =  this.GetComponent<ELANNotification>();
		ELANManager.CancelRepeatingNotification();
		ELANManager.CancelAllNotifications();
		// GetComponent returns null when no ELANNotification is attached, so cancel is only called
		// on a real component.
		if(hungryNotification!=null )
		{
			hungryNotification.cancel();
		}
		
		
	}


	
	//Save all variables where it's needed and store it.
	public void Guardar(){
		// PlayerPrefs holds no bool, so wait4Video is stored as 1 or 0 and Cargar compares with 1.
		// The timer key is written only by FixedUpdate.
		PlayerPrefs.SetInt ("wait4Video",wait4Video == true?1:0);
		PlayerPrefs.SetInt ("ownMusic",ownMusic );
		PlayerPrefs.SetInt ("remindLan",remindLan );
		PlayerPrefs.SetInt ("cameraM", cameraM);
		PlayerPrefs.SetInt ("cheatCobinator",cheatCobinator );
		PlayerPrefs.SetInt ("cheatCobiRun",cheatCobiRun );
		PlayerPrefs.SetInt ("cheatForrest",cheatForrest );
		PlayerPrefs.SetInt ("isRated",isRated );
		PlayerPrefs.SetInt ("cheatLettuce",cheatLettuce );
		PlayerPrefs.SetInt ("disablePart",disablePart );
		PlayerPrefs.SetInt ("disableNot",disableNot );
		PlayerPrefs.SetInt ("totalDistance",totalDistance );
		PlayerPrefs.SetInt ("guineapig",guineapig );
		PlayerPrefs.SetInt ("life", life);
		PlayerPrefs.SetString ("levelToLoad", levelToLoad);
			
		PlayerPrefs.SetInt ("partidasJugadas",partidasJugadas );
		PlayerPrefs.SetInt ("partidasCaidas",partidasCaidas );
			
		PlayerPrefs.SetInt ("maxDistance0", maxDistance0);
		PlayerPrefs.SetInt ("maxDistance1", maxDistance1);
		PlayerPrefs.SetInt ("maxDistance2", maxDistance2);
		PlayerPrefs.SetInt ("maxDistance3", maxDistance3);
		PlayerPrefs.SetInt ("maxDistance4", maxDistance4);
		PlayerPrefs.SetInt ("maxDistance5", maxDistance5);
		PlayerPrefs.SetInt ("maxDistance6", maxDistance6);
		PlayerPrefs.SetInt ("maxDistance7", maxDistance7);
		PlayerPrefs.SetInt ("maxDistance8", maxDistance8);
		PlayerPrefs.SetInt ("maxDistance9", maxDistance9);

		// The keys are lowercase "levelNcleared" while the fields are capitalised. Cargar uses the
		// same lowercase keys.
		PlayerPrefs.SetInt ("level1cleared",Level1Cleared );
		PlayerPrefs.SetInt ("level2cleared",Level2Cleared );
		PlayerPrefs.SetInt ("level3cleared",Level3Cleared );
		PlayerPrefs.SetInt ("level4cleared",Level4Cleared );		

		PlayerPrefs.SetInt ("level5cleared",Level5Cleared );
		PlayerPrefs.SetInt ("level6cleared",Level6Cleared );		
		PlayerPrefs.SetInt ("level7cleared",Level7Cleared );
		PlayerPrefs.SetInt ("level8cleared",Level8Cleared );
		PlayerPrefs.SetInt ("level9cleared",Level9Cleared );
		
		// puntuacionItems is saved and loaded under the key "items", not under its field name.
		PlayerPrefs.SetInt ("items", puntuacionItems);

		PlayerPrefs.SetInt ("Scene2_block", Scene2_block);
		PlayerPrefs.SetInt ("Scene3_block", Scene3_block);
		PlayerPrefs.SetInt ("Scene4_block",Scene4_block );
		PlayerPrefs.SetInt ("Scene5_block",Scene5_block );
		PlayerPrefs.SetInt ("Scene6_block",Scene6_block );
		PlayerPrefs.SetInt ("Scene7_block",Scene7_block );
		PlayerPrefs.SetInt ("Scene8_block", Scene8_block);
		PlayerPrefs.SetInt ("Scene9_block", Scene9_block);
		
		PlayerPrefs.SetInt ("cobiAccesory",cobiAccesory );
			
		PlayerPrefs.SetInt ("hat0", hat0);
		PlayerPrefs.SetInt ("hat1", hat1);
		PlayerPrefs.SetInt ("hat2",hat2 );
		PlayerPrefs.SetInt ("hat3", hat3);
		PlayerPrefs.SetInt ("hat4",hat4 );
		PlayerPrefs.SetInt ("hat5",hat5 );
		PlayerPrefs.SetInt ("hat6",hat6 );
		PlayerPrefs.SetInt ("hat7", hat7);
		PlayerPrefs.SetInt ("hat9", hat9);
		PlayerPrefs.SetInt ("hat8", hat8);
		PlayerPrefs.SetInt ("hat10",hat10 );
		PlayerPrefs.SetInt ("hat11",hat11 );
		PlayerPrefs.SetInt ("hat12",hat12 );
		PlayerPrefs.SetInt ("hat13",hat13 );
		PlayerPrefs.SetInt ("hat14",hat14 );
		PlayerPrefs.SetInt ("mute",mute );
		PlayerPrefs.SetInt ("lan", lan);
		
		PlayerPrefs.SetInt ("remindRate",remindRate );		
		PlayerPrefs.SetInt ("totalSaltos",totalSaltos );
		PlayerPrefs.SetInt ("like",like );
		PlayerPrefs.SetInt ("gp2_unblocked", gp2_unblocked);
		PlayerPrefs.SetInt ("gp3_unblocked", gp3_unblocked);
		PlayerPrefs.SetInt ("gp4_unblocked", gp4_unblocked);
		PlayerPrefs.SetInt ("gp5_unblocked", gp5_unblocked);
		PlayerPrefs.SetInt ("gp6_unblocked", gp6_unblocked);
		PlayerPrefs.SetInt ("gp7_unblocked", gp7_unblocked);
		PlayerPrefs.SetInt ("gp8_unblocked", gp8_unblocked);

		
	}
	//Load in there each variable and store the decission that the player him always is doing.
	public void Cargar(){
		// A key that was never saved reads as 0, or as an empty string for levelToLoad, which is
		// how a fresh install starts.
		wait4Video = PlayerPrefs.GetInt ("wait4Video") == 1;
		// Restores the last value FixedUpdate wrote. This becomes the base that Time.time is added
		// to.
		timerSave = PlayerPrefs.GetInt("timer");
		ownMusic = PlayerPrefs.GetInt ("ownMusic");
		remindLan = PlayerPrefs.GetInt ("remindLan");
		cheatCobinator = PlayerPrefs.GetInt ("cheatCobinator");
		cheatCobiRun = PlayerPrefs.GetInt ("cheatCobiRun");
		cheatLettuce = PlayerPrefs.GetInt ("cheatLettuce");
		cheatForrest = PlayerPrefs.GetInt ("cheatForrest");
		disableNot = PlayerPrefs.GetInt ("disableNot");
		disablePart = PlayerPrefs.GetInt ("disablePart");
		totalDistance = PlayerPrefs.GetInt ("totalDistance");
		guineapig = PlayerPrefs.GetInt ("guineapig");//Numero de la cobaya seleccionada
		levelToLoad = PlayerPrefs.GetString ("levelToLoad");
		// partidasCaidas and partidasJugadas are read in the opposite order to Guardar, which is
		// harmless because each key is independent.
		partidasCaidas = PlayerPrefs.GetInt ("partidasCaidas");
		partidasJugadas = PlayerPrefs.GetInt ("partidasJugadas");
		totalSaltos = PlayerPrefs.GetInt("totalSaltos");
		
		//Cargamos las distancias de cada nivel real
		maxDistance0 = PlayerPrefs.GetInt ("maxDistance0");
		maxDistance1 = PlayerPrefs.GetInt ("maxDistance1");
		maxDistance2 = PlayerPrefs.GetInt ("maxDistance2");
		maxDistance3 = PlayerPrefs.GetInt ("maxDistance3");
		maxDistance4 = PlayerPrefs.GetInt ("maxDistance4");
		maxDistance5 = PlayerPrefs.GetInt ("maxDistance5");
		maxDistance6 = PlayerPrefs.GetInt ("maxDistance6");
		maxDistance7 = PlayerPrefs.GetInt ("maxDistance7");
		maxDistance8 = PlayerPrefs.GetInt ("maxDistance8");
		maxDistance9 = PlayerPrefs.GetInt ("maxDistance9");
		
		Level1Cleared=PlayerPrefs.GetInt ("level1cleared");
		Level2Cleared=PlayerPrefs.GetInt ("level2cleared");
		Level3Cleared=PlayerPrefs.GetInt ("level3cleared");
		Level4Cleared=PlayerPrefs.GetInt ("level4cleared");
		Level5Cleared=PlayerPrefs.GetInt ("level5cleared");
		Level6Cleared=PlayerPrefs.GetInt ("level6cleared");		
		Level7Cleared=PlayerPrefs.GetInt ("level7cleared");
		Level8Cleared=PlayerPrefs.GetInt ("level8cleared");
		Level9Cleared=PlayerPrefs.GetInt ("level9cleared");
		
		puntuacionItems = PlayerPrefs.GetInt ("items");
		Scene2_block = PlayerPrefs.GetInt ("Scene2_block");//Etapa1
		Scene3_block = PlayerPrefs.GetInt ("Scene3_block");//Etapa2
		Scene4_block = PlayerPrefs.GetInt ("Scene4_block");//Etapa3
		Scene5_block = PlayerPrefs.GetInt ("Scene5_block");//Etapa4
		Scene6_block =PlayerPrefs.GetInt ("Scene6_block");//Etapa5
		Scene7_block =PlayerPrefs.GetInt ("Scene7_block");//Etapa6
		Scene8_block = PlayerPrefs.GetInt ("Scene8_block");//Etapa7
		Scene9_block = PlayerPrefs.GetInt ("Scene9_block");//Etapa8
		cobiAccesory = PlayerPrefs.GetInt ("cobiAccesory");
		mute = PlayerPrefs.GetInt ("mute");
		hat0 = PlayerPrefs.GetInt ("hat0", 1);
		hat1 = PlayerPrefs.GetInt ("hat1");
		hat2 = PlayerPrefs.GetInt ("hat2");
		hat3 = PlayerPrefs.GetInt ("hat3", 1);
		hat4 = PlayerPrefs.GetInt ("hat4");	
		hat5 = PlayerPrefs.GetInt ("hat5");
		hat6 = PlayerPrefs.GetInt ("hat6");	
		hat7 = PlayerPrefs.GetInt ("hat7");
		hat8 = PlayerPrefs.GetInt ("hat8");
		hat9 = PlayerPrefs.GetInt ("hat9");
		life = PlayerPrefs.GetInt ("life"); //Esta variable permite tener mas de 1 vida.
		hat10=PlayerPrefs.GetInt ("hat10");
		hat11=PlayerPrefs.GetInt ("hat11");	
		hat12=PlayerPrefs.GetInt ("hat12");
		hat13=PlayerPrefs.GetInt ("hat13");	
		hat14=PlayerPrefs.GetInt ("hat14");
		lan = PlayerPrefs.GetInt ("lan");

		remindRate=PlayerPrefs.GetInt ("remindRate");		
		like=PlayerPrefs.GetInt ("like");
		gp2_unblocked=PlayerPrefs.GetInt ("gp2_unblocked");
		gp3_unblocked=PlayerPrefs.GetInt ("gp3_unblocked");
		gp4_unblocked=PlayerPrefs.GetInt ("gp4_unblocked");
		gp5_unblocked=PlayerPrefs.GetInt ("gp5_unblocked");
		gp6_unblocked=PlayerPrefs.GetInt ("gp6_unblocked");
		gp7_unblocked=PlayerPrefs.GetInt ("gp7_unblocked");
		gp8_unblocked=PlayerPrefs.GetInt ("gp8_unblocked");
		isRated=PlayerPrefs.GetInt ("isRated");
		cameraM=PlayerPrefs.GetInt ("cameraM");
	}
	#endregion
	
	#region Methods Custom
	
	//This method return a string depending on which language the player has selected in the Setings (lan).
	public string setLan(int num){
		// language is filled in Start, so a call made before Start runs hits a null array. num
		// must be between 0 and 39.
		return language[num];
	}

	/// <summary>
	/// On Android, pressing Home or Backspace schedules the hungry reminder and then quits. The
	/// other platforms ignore these keys here.
	/// </summary>
	void  Update (){

		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Backspace))  {
				// The empty branch means disableNot set to 1 only skips the reminder; the app
				// still quits.
				if(gs.disableNot == 1)
				{
					
				}
				else
				{
					hungryNotification = new ELANNotification();
					// lan 0 picks Spanish. Any other value picks English.
					hungryNotification.message =gs.lan == 0?"¡Tu cobaya está hambrienta!":"Your guinea pig is hungry!" ;
					hungryNotification.title = "Cobi Run";
					hungryNotification.delay = 43200;
					hungryNotification.repetition = 5;
					hungryNotification.useVibration = true;
					hungryNotification.send();
				}
				// Reached in both branches.
				Application.Quit();
			}
		}
		
	}

	#endregion

	

	
}
