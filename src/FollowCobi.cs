using UnityEngine;

public class FollowCobi : MonoBehaviour {
	private Transform player;
	/// <summary>
	/// Horizontal offset ahead of the player. y follows the player and z stays fixed.
	/// </summary>
	public float separacion = 6f;
	// Use this for initialization
	void Start () {
		// Throws if no object tagged Player exists when this starts.
		player = GameObject.FindGameObjectWithTag ("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		//Forces the coi to locate as far as the player by x axis.
		transform.position = new Vector3 (player.position.x + separacion, player.position.y, transform.position.z);
	}
}
