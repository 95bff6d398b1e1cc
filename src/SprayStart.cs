using UnityEngine;

/// <summary>
/// Level 3 watering: sits on the attached Electrogator and counts each field cell it enters while
/// GameManager.choice is false (water on); GameManager ends the level at 29.
/// </summary>
public class SprayStart : MonoBehaviour {

	public static int count;
	// Use this for initialization
	void Start () {
		count = 0;
	}

	void OnTriggerEnter(Collider col){
		if (GameManager.choice == false) {
			if (col.gameObject.tag == "Field") {
				count++;
			}
		}
	}
}
