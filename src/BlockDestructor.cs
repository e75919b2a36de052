/*
 * Trigger zone that sorts what enters it: the player posts NewLife while lives remain, otherwise
 * PlayerDead. Text points are destroyed, and anything else is destroyed through its parent.
 */
using UnityEngine;

public class BlockDestructor : MonoBehaviour {
	private Score scoreScript;
	// Use this for initialization
	void Awake () {
		// The Score on the main camera is read only on the death path, to skip pausing the music
		// once isEnd is set.
		scoreScript = Camera.main.GetComponent<Score> ();

	}

	//Destroy the Stuff
	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player") {
			if(GameState.gs.life > 0 ){
				NotificationCenter.DefaultCenter().PostNotification(this,"NewLife");	
			}else{
				NotificationCenter.DefaultCenter().PostNotification(this,"PlayerDead");
				if(!scoreScript.isEnd){
					Camera.main.audio.Pause();
				}
				// With guineapig 7 the entering object's sound plays. Otherwise this object's
				// sound plays, unless the level name contains "5".
				if(GameState.gs.guineapig != 7 && !(Application.loadedLevelName.Contains("5")))
					audio.Play ();// guineapig sound
				else if(GameState.gs.guineapig == 7)
					other.audio.Play ();//robot sound
			}
		} else if (other.tag == "textpoint") {
		    Destroy (other.gameObject) ;
		}else {
			// Each such object must have a parent.
			Destroy (other.transform.parent.gameObject);	
		}

	}

}
