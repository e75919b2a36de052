using UnityEngine;

/// <summary>
/// On the player: shows the accessory that GameState holds and hides the others.
/// </summary>
public class changeAccesory : MonoBehaviour {
	public GameObject[] accesories;

	void Start () {
		for (int i = 0; i < accesories.Length; i++) {
			accesories [i].SetActive (i == GameState.gs.cobiAccesory);
		}
	}
}
