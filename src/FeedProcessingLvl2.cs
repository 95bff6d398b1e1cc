using UnityEngine;

/// <summary>
/// Level 2 seeding: sits on the attached box drill and counts each field cell it enters;
/// GameManager ends the level at 40.
/// </summary>
public class FeedProcessingLvl2 : MonoBehaviour {

	public static int count;
	// Use this for initialization
	void Start () {
		count = 0;
	}

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Field") {
			count++;
		}
	}
}
