using UnityEngine;

/// <summary>
/// Level 1 ploughing: sits on the attached cultivator and counts each field cell it enters;
/// GameManager ends the level at 32.
/// </summary>
public class Cultvatorstart : MonoBehaviour {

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
