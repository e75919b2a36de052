using UnityEngine;

/// <summary>
/// On the player's body: shows the look of each power, 0 to 6.
/// </summary>
public class createPlayer : MonoBehaviour {
	public static createPlayer cplayer;
	public Sprite[] sprites;

	void Awake () {
		cplayer = this;
	}

	public void changeSprite (int num) {
		GetComponent<SpriteRenderer> ().sprite = sprites [num];
	}
}
