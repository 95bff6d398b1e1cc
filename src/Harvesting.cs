/*
 * Counts harvested crop cells for level 6. While the blade is lowered (GameManager.choice1 false),
 * each tagged cell the trigger touches is hidden and counted once, and most cells also show a rice
 * object. Start resets the static count, which GameManager polls and clears when the level ends.
 * Touching an object tagged "RiceCollider" hides the rice again.
 */
using UnityEngine;

public class Harvesting : MonoBehaviour {

	/// <summary>
	/// Static so GameManager can read it without a reference; Start zeroes it in each scene.
	/// </summary>
	public static int count;
	/// <summary>
	/// Two rows of twelve cells each. The tag "r.n RT" selects Crow1 or Crow2 by r and the index by
	/// n, so "2.5 RT" maps to Crow2[5].
	/// </summary>
	public GameObject[] Crow1,Crow2;
	public GameObject rice;

	// Use this for initialization
	void Start () {

		// Needed because the static value would otherwise carry over from an earlier play of the
		// level.
		count = 0;
		rice.SetActive (false);

	}

	/// <summary>
	/// OnTriggerStay runs every physics step, so a cell counts only while its entry is still shown:
	/// once per cell. GameManager ends the level when count passes 21, all 22 counted cells.
	/// </summary>
	void OnTriggerStay(Collider col){
		if (GameManager.choice1 == false) {
			if (col.gameObject.tag == "1.0 RT" && Crow1 [0].activeSelf) {
				Crow1 [0].SetActive(false);
				count++;
				rice.SetActive (true);
			}
			else if (col.gameObject.tag == "1.1 RT" && Crow1 [1].activeSelf) {
				Crow1 [1].SetActive(false);
				count++;
				rice.SetActive (true);
			}
			else if (col.gameObject.tag == "1.2 RT" && Crow1 [2].activeSelf) {
				Crow1 [2].SetActive(false);
				count++;
				rice.SetActive (true);
			}
			else if (col.gameObject.tag == "1.3 RT" && Crow1 [3].activeSelf) {
				Crow1 [3].SetActive(false);
				count++;
				rice.SetActive (true);
			}
			else if (col.gameObject.tag == "1.4 RT" && Crow1 [4].activeSelf) {
				Crow1 [4].SetActive(false);
				count++;
				rice.SetActive (true);
			}
			else if (col.gameObject.tag == "1.5 RT" && Crow1 [5].activeSelf) {
				Crow1 [5].SetActive(false);
				count++;
				rice.SetActive (true);
			}
			else if (col.gameObject.tag == "1.6 RT" && Crow1 [6].activeSelf) {
				// Cells 1.6, 1.9, 2.2, 2.4, 2.7 and 2.9 are counted without showing the rice.
				Crow1 [6].SetActive(false);
				count++;
				
			}
			else if (col.gameObject.tag == "1.7 RT" && Crow1 [7].activeSelf) {
				Crow1 [7].SetActive(false);
				count++;
				rice.SetActive (true);
			}
			else if (col.gameObject.tag == "1.8 RT" && Crow1 [8].activeSelf) {
				Crow1 [8].SetActive(false);
				count++;
				rice.SetActive (true);
			}
			else if (col.gameObject.tag == "1.9 RT" && Crow1 [9].activeSelf) {
				Crow1 [9].SetActive(false);
				count++;
				
			}
			else if (col.gameObject.tag == "1.10 RT" && Crow1 [10].activeSelf) {
				Crow1 [10].SetActive(false);
				count++;
				rice.SetActive (true);
			}
			else if (col.gameObject.tag == "1.11 RT") {
				Crow1 [11].SetActive(false);
			}
			else if (col.gameObject.tag == "2.0 RT" && Crow2 [0].activeSelf) {
				Crow2 [0].SetActive(false);
				count++;
				rice.SetActive (true);
			}
			else if (col.gameObject.tag == "2.1 RT" && Crow2 [1].activeSelf) {
				Crow2 [1].SetActive(false);
				count++;
				rice.SetActive (true);
			}
			else if (col.gameObject.tag == "2.2 RT" && Crow2 [2].activeSelf) {
				Crow2 [2].SetActive(false);
				count++;
				
			}
			else if (col.gameObject.tag == "2.3 RT" && Crow2 [3].activeSelf) {
				Crow2 [3].SetActive(false);
				count++;
				rice.SetActive (true);
			}
			else if (col.gameObject.tag == "2.4 RT" && Crow2 [4].activeSelf) {
				Crow2 [4].SetActive(false);
				count++;
			}
			else if (col.gameObject.tag == "2.5 RT" && Crow2 [5].activeSelf) {
				Crow2 [5].SetActive(false);
				count++;
				rice.SetActive (true);
			}
			else if (col.gameObject.tag == "2.6 RT" && Crow2 [6].activeSelf) {
				Crow2 [6].SetActive(false);
				count++;
				rice.SetActive (true);
			}
			else if (col.gameObject.tag == "2.7 RT" && Crow2 [7].activeSelf) {
				Crow2 [7].SetActive(false);
				count++;
				
			}
			else if (col.gameObject.tag == "2.8 RT" && Crow2 [8].activeSelf) {
				Crow2 [8].SetActive(false);
				count++;
				rice.SetActive (true);
			}
			else if (col.gameObject.tag == "2.9 RT" && Crow2 [9].activeSelf) {
				Crow2 [9].SetActive(false);
				count++;
				
			}
			else if (col.gameObject.tag == "2.10 RT" && Crow2 [10].activeSelf) {
				Crow2 [10].SetActive(false);
				count++;
				rice.SetActive (true);
			}
			else if (col.gameObject.tag == "2.11 RT") {
				Crow2 [11].SetActive(false);
			}
			else if(col.gameObject.tag == "RiceCollider"){
				rice.SetActive (false);
			}

		}
	}
}
