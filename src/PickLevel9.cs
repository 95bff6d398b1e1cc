/*
 * Plays the level 9 market scene when this trigger enters an object tagged "Level8Completion". It
 * holds the tractor still, moves the camera and shows the market items, then shows the two
 * characters one second later. Twelve seconds after arrival it shows the grass, returns the camera
 * and frees the tractor.
 */
using UnityEngine;

public class PickLevel9 : MonoBehaviour {

	public GameObject tractor;
	public GameObject CowBoy1,marketpick,CowBoy1Handshake,CowBoy2Handhake;
	public GameObject CowBoy2,Grass;
	public static Rigidbody rb;
	int arrivals;
	// Use this for initialization
	void Start () {
		rb = tractor.GetComponent<Rigidbody> ();
		marketpick.SetActive (false);
		Grass.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider Col){
		if (Col.gameObject.tag == "Level8Completion") {
			// arrivals stops later entries from restarting the sequence and its timers.
			if (arrivals == 0) {
				rb.isKinematic = true;
				lerp_cam.isLerp = true;
				lerp_cam.i = 5;
				marketpick.SetActive (true);
				Invoke ("CowBoyActive",1);
				arrivals = 1;
				Invoke ("Complete", 12f);
			}
		}
	}
	void CowBoyActive(){
		CowBoy1.SetActive (true);
		CowBoy2.SetActive (true);
	}
	/// <summary>
	/// Hides the handshake objects and gives control back, but sets no completion flag itself.
	/// </summary>
	void Complete(){
		Grass.SetActive (true);
		lerp_cam.isLerp = true;
		lerp_cam.i = 0;
		rb.isKinematic = false;
		CowBoy1Handshake.SetActive (false);
		CowBoy2Handhake.SetActive (false);
	}
}
