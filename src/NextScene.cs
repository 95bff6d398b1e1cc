using UnityEngine;

public class NextScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Loads scene 1 after two seconds, working as a splash screen.
		Invoke ("Nextscene", 2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Nextscene(){
		Application.LoadLevel (1);
	}
}
