/*
 * Keeps one music object (name contains "ms") and one details object alive across scenes. Later
 * copies destroy themselves, and survivors are destroyed in any level named with "Game".
 */
using UnityEngine;

public class GameMusicIntro : MonoBehaviour {

	public static GameMusicIntro gameMusicIntro, gameDetails; 
	// Use this for initialization
	void Start () {


		// Playback starts before the duplicate check, so a copy about to be destroyed also calls
		// Play.
		if (GetComponent<AudioSource> () != null) {
			audio.Play();
		}

		if (gameObject.name.Contains ("ms")) {
			if (gameMusicIntro == null) {
				gameMusicIntro = this;
				DontDestroyOnLoad (gameObject);
			}else if( gameMusicIntro != this){
				Destroy (gameObject);
			}
		}else{
			if (gameDetails == null) {
				gameDetails = this;
				DontDestroyOnLoad (gameObject);
			}else if( gameDetails != this){
				Destroy (gameObject);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.loadedLevelName.Contains ("Game")) {
			Destroy(gameObject);
		}
	}
}
