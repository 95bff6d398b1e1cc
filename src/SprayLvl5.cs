/*
 * Measures spraying time for level 5. Each physics step that a collider tagged as a crop cell
 * stays in the trigger while the spray is on (GameManager.choice5 false) adds one to the static
 * count, which GameManager polls and clears.
 */
using UnityEngine;

public class SprayLvl5 : MonoBehaviour {

	public static int count;
	// Use this for initialization
	void Start () {
		// Reset per scene, since the static value would otherwise carry over.
		count = 0;
	}
	/// <summary>
	/// Cells are not marked as done, so count tracks contact time. One cell in contact for 601
	/// physics steps, about 12 seconds at a 0.02 s fixed step, passes GameManager's limit of 600.
	/// Two cells in contact at once count twice as fast.
	/// </summary>
	void OnTriggerStay(Collider col){
		if (GameManager.choice5 == false) {
			if (col.gameObject.tag == "1.0 RT") {
			count++;
		}
		else if (col.gameObject.tag == "1.1 RT") {
			count++;
		}
		else if (col.gameObject.tag == "1.2 RT") {
			count++;
		}
		else if (col.gameObject.tag == "1.3 RT") {
			count++;
		}
		else if (col.gameObject.tag == "1.4 RT") {
			count++;
		}
		else if (col.gameObject.tag == "1.5 RT") {
			count++;
		}
		else if (col.gameObject.tag == "1.6 RT") {
			count++;
		}
		else if (col.gameObject.tag == "1.7 RT") {
			count++;
		}
		else if (col.gameObject.tag == "1.8 RT") {
			count++;
		}
		else if (col.gameObject.tag == "1.9 RT") {
			count++;
		}
		else if (col.gameObject.tag == "1.10 RT") {
			count++;
		}
		else if (col.gameObject.tag == "1.11 RT") {
			count++;
		}
		else if (col.gameObject.tag == "2.0 RT") {
			count++;
		}
		else if (col.gameObject.tag == "2.1 RT") {
			count++;
		}
		else if (col.gameObject.tag == "2.2 RT") {
			count++;
		}
		else if (col.gameObject.tag == "2.3 RT") {
			count++;
		}
		else if (col.gameObject.tag == "2.4 RT") {
			count++;
		}
		else if (col.gameObject.tag == "2.5 RT") {
			count++;
		}
		else if (col.gameObject.tag == "2.6 RT") {
			count++;
		}
		else if (col.gameObject.tag == "2.7 RT") {
			count++;
		}
		else if (col.gameObject.tag == "2.8 RT") {
			count++;
		}
		else if (col.gameObject.tag == "2.9 RT") {
			count++;
		}
		else if (col.gameObject.tag == "2.10 RT") {
			count++;
		}
		else if (col.gameObject.tag == "2.11 RT") {
			count++;
		}
	}

		}
	
}
