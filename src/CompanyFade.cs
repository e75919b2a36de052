using UnityEngine;

public class CompanyFade : MonoBehaviour {

	private Animator animator;
	// Use this for initialization
	void Awake () {
		animator = GetComponent<Animator> ();
	}

	void Start(){
		// The logo shows for 2 s. The fade then starts, and MainTitle loads 0.35 s later.
		Invoke ("CompanyFadeAction", 2f);
	}

	// Update is called once per frame
	void Update () {

	}	

	void CompanyFadeAction(){
		animator.SetBool ("enable", true);
		//Activa la animación y llama a la carga de la escena
		Invoke ("LoadGame", .35f);
	}

	/// <summary>
	/// The 0.35 s delay in CompanyFadeAction gives the fade time to play before the scene changes.
	/// </summary>
	void LoadGame(){
		Application.LoadLevel ("MainTitle");


	}
}
