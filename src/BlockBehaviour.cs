/*
 * Turns a block into a falling piece with particles, a new collider material and a crash sound
 * when it is touched while the player's IsGrow is true and isShowing is false.
 */
using UnityEngine;

public class BlockBehaviour : MonoBehaviour {

	public PhysicsMaterial2D newMaterial;
	public bool isShowing = false;

	void OnCollisionEnter2D(Collision2D other){
		//If cobi is touch down then activate the fall of the floor
		if (PlayerControl.player.IsGrow == true && isShowing == false) {

			// Only blocks whose parent is above y = -3 are released to fall, but gravityScale,
			// emission and material below are set either way.
			if(transform.parent.transform.position.y > -3)
				rigidbody2D.isKinematic = false;
			rigidbody2D.gravityScale = 10.5f;
			this.transform.Find("BrokenStars").gameObject.GetComponent<ParticleEmitter>().maxEmission = 40;
			GetComponent<BoxCollider2D>().sharedMaterial = newMaterial;
			if(!rigidbody2D.isKinematic)
			{
				audio.Play();
				// Wider blocks sound higher: a collider 10 units wide gives pitch 1 + 10 × 0.008 =
				// 1.08.
				audio.pitch = 1 + ((collider2D.bounds.size.x) * 0.02f * .4f);
				// Volume falls anywhere from 0 to 0.3.
				audio.volume = .15f + Random.Range(-.15f, .15f);
			}
		}
	}
}
