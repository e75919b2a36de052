/*
 * Drives the runner. It keeps a static reference to itself, pushes the body forward each physics
 * step at a steadily rising speed, and jumps on a tap. Power-up methods called from pickups change
 * speed, size, jump force, spawn rates or rotation, then reset sPDuration and start self-repeating
 * Invoke timers. When sPDuration passes 12, stopSuperPower undoes whichever flags are set. Death,
 * level-end and extra-life notifications lead to changeValues, which saves jump, distance and fall
 * totals to GameState and reports them to the social platform.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class PlayerControl : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake so that pickups and other scripts can reach the player; the last
	/// PlayerControl to wake is the one kept.
	/// </summary>
	public static PlayerControl player;

	public float fuerzaSalto = 100f;
	public float velocidad = 3f;
	public float sPDuration = 12f;
	public float velocidadDificultad = 0.001f;
	public AudioClip newLife;
	public AudioClip beep;
	public AudioClip hitSound;
	private Score scoreScript;
	public float sPWidth;
	private float comprobadorRadio= 2.6f;
	private float gravity;
	[HideInInspector] public bool enSuelo = true;
	[HideInInspector] public bool corriendo = true;
	[HideInInspector] public bool hasSpecialPower;
	[HideInInspector] public bool IsGrow;
	[HideInInspector] public bool isPause;
	[HideInInspector] public bool isRunning;
	[HideInInspector] public bool isShowingSuperPowerBar;
	private bool canDoubleJump;
	private bool isSick;
	private bool lessweight;
	private bool isRocket;
	private bool isLaunching;
	private bool jumpCounted;
	private bool doubleitems;
	private float fuerzaSaltog;
	private float scaleg;
	private float velocityIncrement;
	private int totalSaltos;

	public GameObject cohete;
	public GameObject rocket;
	public GameObject particleStarsCollision;
	private GameObject soundButton;

	public Texture[] sound;
	public Transform comprobadorSuelo;
	public LayerMask mascaraSuelo;

	private GUITexture superpower_bar;
	public Animator animator;
	public Animator showSuperPowerBarAnimator;
	public Animator animatorLife;

	void Awake() {
		player = this;
		animator = GetComponent<Animator>();
		Time.timeScale = 1;
		// Levels whose name contains 5 keep the helmet, turn off accessory changes and divide
		// gravity by 1.5; other levels hide the helmet.
		if (!checkLevel()) {
			transform.Find("cuerpo_cobi").transform.Find("helmet").gameObject.SetActive(false);
		} else {
			GetComponent<changeAccesory>().enabled = false;
			rigidbody2D.gravityScale /= 1.5f;
		}
	}
	
	public bool checkLevel(){
		return Application.loadedLevelName.Contains ("5");
	}

	void Start () {
		scoreScript = Camera.main.GetComponent<Score>();
		fuerzaSaltog = fuerzaSalto;
		scaleg = transform.localScale.x;			
		GameState.gs.Cargar();

		// The level number is made of every digit in the scene name, so Level3 gives 3; int.Parse
		// throws if the name has no digits.
		velocidadDificultad = GameState.gs.levelDifficulty(int.Parse(Regex.Replace(Application.loadedLevelName, "[^0-9]", string.Empty)));
		velocidad = GameState.gs.levelSpeed(int.Parse(Regex.Replace(Application.loadedLevelName, "[^0-9]", string.Empty)));
		// Gravity is stored after Awake may have divided it, so retrieveGravity restores this
		// level's own value.
		gravity = rigidbody2D.gravityScale;

		if (GameState.gs.mute == 1) {
			AudioListener.volume = 0;
		} else {
			AudioListener.volume = 1;
		}

		totalSaltos = GameState.gs.totalSaltos;

		NotificationCenter.DefaultCenter().AddObserver(this, "PlayerDead");
		NotificationCenter.DefaultCenter().AddObserver(this, "PlayerEnd");
		NotificationCenter.DefaultCenter().AddObserver(this, "NewLife");
		NotificationCenter.DefaultCenter().AddObserver(this, "faster");
		NotificationCenter.DefaultCenter().AddObserver(this, "grow");

		NotificationCenter.DefaultCenter().PostNotification (this, "PlayerStartRun");		

		superpower_bar = GameObject.Find("SPduration").GetComponent<GUITexture>();	
		if (GameState.gs.lastVelocity != 0) {
			velocidad = GameState.gs.lastVelocity;
		}
		checkAchievements();
	}

	void checkAchievements(){
		Social.ReportProgress("ACHIEVEMENT_FIRST_RUN_ID", 100, 
            (bool success) => {});
	}

	void stopAnimatorLife(){
		animatorLife.SetInteger ( "add", 0);
	}
	/// <summary>
	/// Invoked 0.3 s (0.25 s for faster) after a power starts. Invoke counts scaled time, so at the
	/// 0.15 time scale set by the pickup this is about 2 s of real time.
	/// </summary>
	void setOffshowSuperPowerBarAnimator(){
		showSuperPowerBarAnimator = GameObject.Find ("superPowerFlag").GetComponent<Animator> ();
		Time.timeScale = 1;
		showSuperPowerBarAnimator.SetBool ("hasSuperPower", false);
		isShowingSuperPowerBar = false;
	}

	public void doubleValue(){
		Invoke ("setOffshowSuperPowerBarAnimator", 0.3f);
		transform.Find("particle").GetComponent<ParticleEmitter>().maxEmission = 100;
		// Each power method sets sPDuration to 0 and calls getSuperPower, which counts it back up
		// past 12 and then calls stopSuperPower.
		sPDuration = 0;	
		getSuperPower ();
		// A multiplicador of 1 is the doubling state that ItemBehaviour reads; stopSuperPower sets
		// it back to 0.
		GameState.gs.multiplicador = 1;
		hasSpecialPower = true;
		playSoundSuperPower ();	
	}

	public void badLettuce(){
		Invoke ("setOffshowSuperPowerBarAnimator", 0.3f);
		transform.Find("particle").GetComponent<ParticleEmitter>().maxEmission = 100;
		sPDuration = 0;	
		getSuperPower ();
		// Lets the body rotate and widens the ground check radius from 2.6 to 3; stopSuperPower
		// straightens the body and reverts both.
		rigidbody2D.fixedAngle = false;
		hasSpecialPower = true;
		isSick = true;
		comprobadorRadio = 3f;
		playSoundSuperPower ();
	}

	public void RocketLauncher(){
		Invoke ("setOffshowSuperPowerBarAnimator", 0.3f);
		sPDuration = 0;
		getSuperPower ();
		isRocket = true;
		transform.Find ("particle").GetComponent<ParticleEmitter> ().maxEmission = 100;
		hasSpecialPower = true;
		playSoundSuperPower ();
		rocket = Instantiate (cohete, new Vector3 (transform.position.x, transform.position.y, transform.position.z - 0.5f), Quaternion.identity) as GameObject;
		rocket.transform.parent = transform.Find ("cuerpo_cobi").transform;
		// The rocket is parented to the body and raised 0.95 units for guineapig 7, or 2 units
		// otherwise.
		if (GameState.gs.guineapig == 7) {
			rocket.transform.Translate (new Vector2 (0, .95f));
		} else {
			rocket.transform.Translate (new Vector2 (0, 2f));
		}	
	}
	public void doubleItems(){
		Invoke ("setOffshowSuperPowerBarAnimator", 0.3f);
		transform.Find("particle").GetComponent<ParticleEmitter>().maxEmission = 100;
		sPDuration = 0;	
		getSuperPower ();
		doubleitems = true;	
		hasSpecialPower = true;	
		playSoundSuperPower ();
		// Item spawn intervals are halved here and doubled back in stopSuperPower, which checks
		// doubleitems before doing so.
		generator.gen.minItemTime /= 2;
		generator.gen.maxItemTime /= 2;
	}
	public void lessWeight(){
		Invoke ("setOffshowSuperPowerBarAnimator", 0.3f);
		fuerzaSalto *= 1.5f;
		lessweight = true;
		transform.Find("particle").GetComponent<ParticleEmitter>().maxEmission = 100;
		sPDuration = 0;	
		getSuperPower ();	
		hasSpecialPower = true;	
		playSoundSuperPower ();

	}
	public void grow(){
		Invoke ("setOffshowSuperPowerBarAnimator", 0.3f);
		IsGrowing ();
		IsGrow = true;
		transform.Find("particle").GetComponent<ParticleEmitter>().maxEmission = 100;
		sPDuration = 0;	
		getSuperPower ();	
		hasSpecialPower = true;	
		playSoundSuperPower ();
	}
	public void faster(){
		Invoke ("setOffshowSuperPowerBarAnimator", 0.25f);
		transform.Find("particle").GetComponent<ParticleEmitter>().maxEmission = 100;
		sPDuration = 0;			
		// An odd score is lowered by one, making it even.
		if (scoreScript.score % 2 != 0) {
			scoreScript.score--;
		}
		velocityIncrement = 0;	
		isRunning = true;		
		// Obstacle spawn times are divided by 1.8 here and multiplied back in stopSuperPower while
		// isRunning is set.
		generator.gen.minTime1 /= 1.8f;
		generator.gen.minTime2 /= 1.8f;
		generator.gen.minTime3 /= 1.8f;
		generator.gen.maxTime1 /= 1.8f;
		generator.gen.maxTime2 /= 1.8f;
		generator.gen.maxTime3 /= 1.8f;

		hasSpecialPower = true;		
		getSuperPower ();
		playSoundSuperPower ();
		IsRunning ();	
	}
	void getSuperPower () {
		// Adds 0.1 every 0.1 s. Starting from 0 it passes 12 after about 121 ticks, roughly 12 s
		// of game time, and then ends the power.
		if (sPDuration <= 12) {
			sPDuration += 0.1f;
			Invoke ("getSuperPower", 0.1f);			
		} else {
			stopSuperPower ();		
		}		
	}
	void IsRunning(){	
		// Adds 0.1 to velocidad every 0.01 s while velocityIncrement is at most 10. About 100
		// steps raise the speed by about 10 and slightly raise animation speed and music pitch;
		// IsWalking steps all three back down.
		if (velocityIncrement <= 10f) {
			velocidad += 0.1f;
			animator.speed += 0.002f;
			Camera.main.audio.pitch += 0.001f;
			velocityIncrement += 0.1f;
			Invoke ("IsRunning", 0.01f);
		} 
	}
	void IsWalking(){	
		if (velocityIncrement >= 0f) {
			velocidad -= 0.1f;
			Camera.main.audio.pitch -= 0.001f;
			velocityIncrement -= 0.1f;
			animator.speed -= 0.002f;
			Invoke ("IsWalking", 0.01f);
		} 		
	}

	void playSoundSuperPower () {
		// Beeps start once sPDuration reaches 8, and rescheduling stops after 11.5. The delay
		// (12.2 - sPDuration) * 0.1 shrinks as time runs out: 0.42 s at 8 and 0.12 s at 11.
		if (sPDuration <= 11.5f) {
			if (sPDuration >= 8f) {
                AudioSource.PlayClipAtPoint (beep, Camera.main.transform.position, 0.25f);
			}
			Invoke ("playSoundSuperPower", (12.2f - sPDuration) * 0.1f);			
		}
	}

	/// <summary>
	/// Reverses only the effects whose flags are set, so one call clears any mix of powers;
	/// stopParticle runs 0.5 s later.
	/// </summary>
	void stopSuperPower () {
		Invoke ("stopParticle", 0.5f);		
		hasSpecialPower = false;
		if (IsGrow) {
			IsGrow = false;
			IsDecreasing();
		} 
		if (isRunning) {
			isRunning = false;
			IsWalking();
			generator.gen.minTime1 *= 1.8f;
			generator.gen.minTime2 *= 1.8f;
			generator.gen.minTime3 *= 1.8f;
			generator.gen.maxTime1 *= 1.8f;
			generator.gen.maxTime2 *= 1.8f;
			generator.gen.maxTime3 *= 1.8f;
		}
		if (doubleitems) {
			doubleitems = false;
			generator.gen.minItemTime *= 2;
			generator.gen.maxItemTime *= 2;
		}
		if (lessweight) {
			lessweight = false;
			fuerzaSalto = fuerzaSaltog;
		}
		if (isRocket) {
			// A rocket ends with the player placed at height 11.5 and gravity halved; isLaunching
			// makes the next collision double gravity back.
			transform.position = new Vector2(transform.position.x, 11.5f);
			transform.rigidbody2D.gravityScale /= 2;
			isRocket = false;
			isLaunching = true;
			Destroy(rocket);
		}
		if (isSick) {
			transform.localEulerAngles = Vector3.zero;
			rigidbody2D.fixedAngle = true;
			comprobadorRadio = 2.6f;
			isSick = false;
		}
		if (GameState.gs.multiplicador != 0) {
			GameState.gs.multiplicador = 0;
		}
	}

	void OnCollisionEnter2D(Collision2D other) {
		// Undoes the gravity halving from the end of a rocket power on the first contact of any
		// kind.
		if (isLaunching) {
			transform.rigidbody2D.gravityScale *= 2;
			isLaunching = false;
		}
		if (other.gameObject.tag == "platform") {
			if (GameState.gs.disablePart != 1) {	
			    // Landing stars use the first contact point plus a random 0 to 1 offset in x. They
			    // are skipped when disablePart is 1, and the hit sound is also skipped in levels
			    // whose name contains 5.
			    ContactPoint2D contact = other.contacts[0];
				Instantiate (particleStarsCollision, new Vector3 (contact.point.x + Random.Range(0f, 1f), contact.point.y, transform.position.z), Quaternion.identity);
				if (!checkLevel ()) {
				    AudioSource.PlayClipAtPoint (hitSound, Camera.main.transform.position);	
				}
			}
		}
	}

	void IsDecreasing() {
		// Shrinks by 2.5% every 0.01 s until the x scale drops below the scale stored in Start.
		// IsGrowing grows by 2.5% per step up to just over 1.8, lifting the body 0.1 each step.
		if (transform.localScale.x >= scaleg ) {
			transform.localScale *= 0.975f;
			Invoke ("IsDecreasing", 0.01f);
		} 		
	}	
	void IsGrowing() {
		if (transform.localScale.x <= 1.8f ) {
			transform.localScale *= 1.025f;
			transform.position = new Vector2(transform.position.x, transform.position.y + 0.1f);
			Invoke ("IsGrowing", 0.01f);
		} 		
	}	
	
	void NewLife (Notification notification){
		Handheld.Vibrate();
		AudioSource.PlayClipAtPoint(newLife, Camera.main.transform.position, 0.5f);
		// Respawn floats in: gravity drops to 1/8, then climbs 0.5 every 0.05 s until it reaches
		// the stored gravity.
		rigidbody2D.gravityScale = rigidbody2D.gravityScale / 8;
		retrieveGravity();
		updateHealth ();
		transform.Find("particle").GetComponent<ParticleEmitter>().maxEmission = 100;
		// The player is put back at local height 11 with zero velocity. Particles switch off after
		// 0.5 s unless a power is still active.
		transform.localPosition = new Vector3(transform.localPosition.x, 11, transform.localPosition.z);
		if (!hasSpecialPower) {
			Invoke ("stopParticle", 0.5f);
		}
		rigidbody2D.velocity = Vector3.zero;
	}

	void updateHealth(){
		GameState.gs.life--;
		scoreScript.liveScore.Text = "x" + GameState.gs.life.ToString();
	}

	void retrieveGravity(){
		if (rigidbody2D.gravityScale < gravity) {
			rigidbody2D.gravityScale = Mathf.Min(rigidbody2D.gravityScale + 0.5f, gravity);
			Invoke ("retrieveGravity", 0.05f);
		}
	}

	void stopParticle() {
		transform.Find("particle").gameObject.GetComponent<ParticleEmitter>().maxEmission = 0;
	}

	void PlayerEnd (){
		changeValues ();
	}

	/// <summary>
	/// Setting sPDuration to 12 empties the bar and makes a running getSuperPower chain end within
	/// two ticks.
	/// </summary>
	void changeValues(){
		Handheld.Vibrate();
		sPDuration = 12;
		// totalSaltos was copied from GameState in Start and counted up by jump, so it is written
		// back before saving.
		GameState.gs.totalSaltos = totalSaltos;
		GameState.gs.totalDistance += scoreScript.score;
		if (GameState.gs.totalSaltos >= 1000) {
			Social.ReportProgress ("ACHIEVEMENT_JUMPS_ID", 100, 
                (bool success) => {});
		}

		((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_GAMES_PLAYED_ID", 1, 
                (bool success) => {});
		Social.ReportScore(GameState.gs.totalDistance, "LEADERBOARD_DISTANCE_ID", 
                (bool success) => {});
		Social.ReportScore (GameState.gs.partidasCaidas, "LEADERBOARD_FALLS_ID", 
                (bool success) => {});
		GameState.gs.Guardar();
	}
	void PlayerDead (Notification notification){

		// Before the level has ended, a fall stops the run, freezes the body and counts the fall.
		// Every tenth fall shows one of two messages at even odds. After the end, the player is
		// only moved to height -1.2.
		if (scoreScript.isEnd == false) {
			corriendo = false;
			rigidbody2D.isKinematic = true;
			GameState.gs.partidasCaidas++;
			if (GameState.gs.partidasCaidas % 10 == 0) {
				if(Random.Range(0, 100) < 50){
					if (GameState.gs.lan == 0) {
						new MobileNativeMessage ("¿Problemas?", "Consigue vidas en el menú de bonificaciones para superar niveles más fácilmente");		    	
					} else {
						new MobileNativeMessage ("¿Problems?", "Obtain lives in the bonification menu for overcome levels easier");			    	
					}
				} else {
					if (GameState.gs.lan == 0) {
						new MobileNativeMessage ("¿Problemas?", "Puedes conseguir más diversión y entretenimiento al adquirir la versión Cobi Run PRO. Todas las lechugas valdrán el doble además de conseguir regalos exclusivos");		    	
					} else {
						new MobileNativeMessage ("¿Problems?", "You can get so much more fun and entertainment when you purchase Cobi Run PRO! Lettuce is worth twice as much, plus you'll get exclusive gifts that are unavailable in this version");			    	
					}
				}		    
			}
            Social.ReportProgress("ACHIEVEMENT_FIRST_FALL_ID", 100, 
                (bool success) => {});
		} else {
			transform.localPosition = new Vector3 (transform.position.x, -1.2f, transform.position.z);
		}
		changeValues ();
	}

	void FixedUpdate() {
		// Speed grows by velocidadDificultad every physics step. Above height 15 the player is
		// pulled back to 12.5 unless riding a rocket.
		velocidad = velocidad + velocidadDificultad;
		animator.speed += 0.00003f;

		if (transform.position.y > 15) {
			if (isRocket == false) {
				transform.position = new Vector2(transform.position.x, 12.5f);
			}
		}

		if (corriendo == true) {
			// A rocket forces a fixed climb of 10.5 at 1.1 times the run speed, even after the run
			// has stopped.
			if (isRocket == false) {
				rigidbody2D.velocity = new Vector2(velocidad, rigidbody2D.velocity.y);
			} else if (isRocket == true) {
				rigidbody2D.velocity = new Vector2 (velocidad*1.1f, 10.5f);
			}
		} else {
			if (isRocket == true) {
				rigidbody2D.velocity = new Vector2(velocidad*1.1f, 10.5f);
			}
		}
		
		animator.SetFloat ( "velX", rigidbody2D.velocity.x);

		enSuelo = Physics2D.OverlapCircle(comprobadorSuelo.position, comprobadorRadio, mascaraSuelo);
		animator.SetBool ( "isGrounded", enSuelo );
		if (enSuelo == true) {
			canDoubleJump = false;
			jumpCounted = false;
		}
	}

	public void jump() {
		if (corriendo == true) {	

			// A jump is allowed on the ground or while canDoubleJump is false. The first jump in
			// the air sets it, which allows one extra jump before landing. Both a velocity and a
			// force are applied upward.
			if (enSuelo == true || canDoubleJump == false) {
				if (isRocket == false) {
					// Only the first jump after each landing is counted and sounded, and never in
					// levels whose name contains 5.
					if (!Application.loadedLevelName.Contains ("5") && jumpCounted == false) {	
                        audio.pitch = 1 + Random.Range (-0.05f, 0.07f);
						totalSaltos++;
                        audio.Play ();
						jumpCounted = true;
					}

					rigidbody2D.velocity = new Vector2 (rigidbody2D.velocity.x, fuerzaSalto);	
					rigidbody2D.AddForce (new Vector2 (0, fuerzaSalto));

					if (canDoubleJump == false && enSuelo == false) {
						canDoubleJump = true;
					}
				}
			}
		}
	}

	void Update () {
		if (Input.GetMouseButtonDown (0)) jump ();
		// Bar width is Screen.width / 4.5 scaled by the time left. A 900 px screen with sPDuration
		// at 6 gives 900 / 4.5 * 6 / 12 = 100. Past 12 the width is clamped to 0.
		sPWidth = (Screen.width / 4.5f) * (12 - sPDuration) / 12;
		superpower_bar.transform.position = Vector3.zero;
		superpower_bar.pixelInset = new Rect ((Screen.width * 0.0185f), (Screen.height - Screen.height * 0.08f) - ((Screen.height - (Screen.height / 20)) * 0.055f),
			sPWidth <= 0 ? 0 : sPWidth, Screen.height * 0.03f);
	}
}
