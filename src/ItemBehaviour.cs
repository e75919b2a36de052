/*
 * Handles the player touching a pickup, where the pickup's own tag picks the effect. Fixed-value
 * tags add score and spawn a floating coloured label. The coin tag adds a coin and plays a sound.
 * The random tag rolls a power-up that slows time, shows a banner and calls into PlayerControl.
 * Score doubling is read from GameState.gs.multiplicador in both pickupItem and createText, so the
 * score added and the label shown agree.
 */
using UnityEngine;
using GooglePlayGames;

public class ItemBehaviour : MonoBehaviour
{
	public AudioClip[] itemSoundClip;
	public GameObject pointsText;
	private Color green = new Color32 (183, 255,119, 255);
	private Color yellow = new Color32 (255, 219, 51, 255);
	private Color red = new Color32 (255, 81, 63, 255);
	private Color blue = new Color32 (131, 88, 255, 255);
	private Animator flag;
	private EasyFontTextMesh flagText;
	private int randomValue;
	private float soundVal = 0.8f;
	private Score scoreScript;
	
	/// <summary>
	/// Finds the score component on the main camera and the banner animator and text by scene
	/// object name; OnTriggerEnter2D relies on these being set.
	/// </summary>
	void Start(){
		scoreScript = Camera.main.GetComponent<Score>();
		flag = GameObject.Find ("superPowerFlag").GetComponent<Animator> ();
		flagText = GameObject.Find ("textFlag").GetComponent<EasyFontTextMesh> ();
	}
	void OnTriggerEnter2D (Collider2D collider) {
		if (collider.tag == "Player") {	
			// Tag names do not equal the points: x1 gives 2, x2 gives 4, x5 gives 10 and x10 gives
			// 20, before any doubling.
			switch (gameObject.tag) {
			    case "x1":
				    pickupItem (2);
				    createText (2, green);				
				    break;
			    case "x2":
				    pickupItem (4);
				    createText (4, yellow);						
				    break;
			    case "x5":
				    pickupItem (10);
				    createText (10, red);
				    break;
			    case "x10":
				    pickupItem (20);
				    createText (20, blue);
				    break;
			    case "random":
				    isObject ();			
				    break;
				case "coin":
					AudioSource.PlayClipAtPoint (itemSoundClip [3], Camera.main.transform.position, soundVal);
					((PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_COINS_ID", 1, 
                        (bool success) => {});
					GameState.gs.coin++;
					break;
			}
			// The parent object is destroyed rather than this one, so any player touch removes the
			// whole pickup, even one with an unmatched tag.
			Destroy (gameObject.transform.parent.gameObject);
		}
	}
	void RocketLauncher(){
		NotificationCenter.DefaultCenter().PostNotification (this, "RocketLauncher");
		AudioSource.PlayClipAtPoint (itemSoundClip [2], Camera.main.transform.position, soundVal);
	}
	
	/// <summary>
	/// While multiplicador is 1 the value doubles, so an x5 pickup gives 10 and then 20. The pickup
	/// sound is skipped in levels whose name contains 5.
	/// </summary>
	void pickupItem (int num){
		if (GameState.gs.multiplicador == 1) {
			num *= 2;
		}
		scoreScript.IncrementarItems (num);
		if (!PlayerControl.player.checkLevel ()) {
			AudioSource.PlayClipAtPoint (itemSoundClip [1], Camera.main.transform.position, soundVal);
		}
	}
	void createText (int num, Color col){
		if (GameState.gs.multiplicador == 1) {
			num *= 2;
		}
		// The label spawns 1.5 units to the right of the pickup and 0.7 units above it.
		GameObject text = Instantiate (pointsText, new Vector3 (transform.position.x + 1.5f, transform.position.y + 0.7f, transform.position.z), Quaternion.identity) as GameObject;	
		EasyFontTextMesh textMesh = text.GetComponentInChildren<EasyFontTextMesh> ();
		textMesh.Text = "+"+num;
		textMesh.FontColorTop = col;
	}
	void isObject () {
		// Random.Range with ints excludes 13, so values run from 0 to 12. The loop rerolls until
		// the value differs from the last one rolled, so a value never repeats back to back,
		// although 0 and 7 still share a power.
		do {
			randomValue = Random.Range (0, 13);
		} while (GameState.gs.lastItem == randomValue);

		flag.SetBool ("hasSuperPower", true);
		// Game time runs at 0.15 until the power method's invoked setOffshowSuperPowerBarAnimator
		// sets it back to 1.
		Time.timeScale = 0.15f;
		GameState.gs.lastItem = randomValue;
		PlayerControl.player.isShowingSuperPowerBar = true;

		if (!PlayerControl.player.checkLevel ()) {
			AudioSource.PlayClipAtPoint (itemSoundClip [2], Camera.main.transform.position, soundVal);
		}

		// Each power has two values except bad lettuce, which has only 6, so it comes up less
		// often.
		switch (randomValue) {
		    case 0: case 7: 
			    createPlayer.cplayer.changeSprite (0);
				flagText.Text = GameState.gs.lan == 0 ? "¡Súper " + (GameState.gs.guineapig == 7 ? "Jerbo!" : "Cobaya!") : "Super "  + (GameState.gs.guineapig == 7 ? "Gerbil!" : "Guinea pig!");
			    PlayerControl.player.grow ();
			    break;
		    case 1: case 8:
		    	createPlayer.cplayer.changeSprite (1);
				flagText.Text = GameState.gs.lan == 0 ? "¡Velocidad Extra!" : "Super Speed!";
			    PlayerControl.player.faster ();		    	
			    break;
		    case 2: case 9:
		    	createPlayer.cplayer.changeSprite (2);
				flagText.Text = GameState.gs.lan == 0 ? "¡Más lechugas!" : "More lettuce!";
			    PlayerControl.player.doubleItems ();
			    break;
		    case 3: case 10:
		    	createPlayer.cplayer.changeSprite (3);
				flagText.Text = GameState.gs.lan == 0 ? "¡Saltos más altos!" : "Higher jumps!";
			    PlayerControl.player.lessWeight ();
			    break;
		    case 4: case 11:
		    	createPlayer.cplayer.changeSprite (4);
				flagText.Text = GameState.gs.lan == 0 ? "¡Cohete!" : "rocket!";
			    PlayerControl.player.RocketLauncher ();
			    break;
		    case 5: case 12:
		    	createPlayer.cplayer.changeSprite (5);
				flagText.Text = GameState.gs.lan == 0 ? "¡Las lechugas valen el doble!" : "The Lettuce value is twice!";
			    PlayerControl.player.doubleValue ();
			    break;
		    case 6:
		    	createPlayer.cplayer.changeSprite (6);
				flagText.Text = GameState.gs.lan == 0 ? "¡Lechuga en mal estado!" : "Bad Lettuce!";
			    PlayerControl.player.badLettuce ();
			    break;							    							    	    	    
		}
	}
}
