using UnityEngine;

/// <summary>
/// Level 8 ending: when the tractor reaches the market trigger it freezes, the camera moves, the
/// cowboys appear, and 12 seconds later the static flag is raised for GameManager.
/// </summary>
public class PickLevel8Completion : MonoBehaviour {

	public static bool levelcomplete;
	public GameObject tractor;
	public GameObject CowBoy1, CowBoy2;
	public static Rigidbody rb;
	int arrivals;
	// Use this for initialization
	void Start () {
		rb = tractor.GetComponent<Rigidbody> ();
		levelcomplete = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider Col){
		if (Col.gameObject.tag == "Level8Completion") {
			// Only the first arrival runs the sequence, even if the trigger is entered again.
			if (arrivals == 0) {
				rb.isKinematic = true;
				lerp_cam.isLerp = true;
				lerp_cam.i = 5;
				Invoke ("CowBoyActive",1);
				arrivals = 1;
				Invoke ("LevelComplete", 12f);
			}
		}
	}

	void LevelComplete(){
		levelcomplete = true;
	}
	void CowBoyActive(){
		CowBoy1.SetActive (true);
		CowBoy2.SetActive (true);
	}
}
