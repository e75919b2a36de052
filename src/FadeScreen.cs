using UnityEngine;

public class FadeScreen : MonoBehaviour {

	private Animator animator;

	// Use this for initialization
	void Awake () {
		animator = GetComponent<Animator> ();

	}
	 
	void Start(){
		//By default FadeIn
		animator.SetBool ("enable", true);
		// The overlay is removed after the same 0.35 s that CompanyFade waits before loading a
		// scene.
		Invoke ("destroy", .35f);// 0.35 seg, time editated for fade screen

	}
	
	// Update is called once per frame
	void Update () {

	}

	void destroy(){
		Destroy (gameObject);
	}
}
