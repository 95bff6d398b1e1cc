using UnityEngine;

public class Rotation : MonoBehaviour {
	int i,j;
	public GameObject Rice_frmHarvester,RiceLevel0,RiceLevel1;
	// Use this for initialization
	void Start () {
		i = 0;
		j = 0;
		RiceLevel0.SetActive (false);
		RiceLevel1.SetActive (false);

		Rice_frmHarvester.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {

		// Turns 5 degrees a frame while i <= 90, so 19 frames give about 95 degrees. After that j
		// climbs by 5 a frame: the first rice level appears past 400, the second past 800, and the
		// flow stops at 1000.
		if (trolli.choice == true && i <=90) {
			transform.Rotate (new Vector3 (0, 5, 0));
			i += 5;
		} else if (trolli.choice == true && i >= 90 && j < 1000) {
			j += 5;
			Rice_frmHarvester.SetActive (true);
			if (j > 400) {
				RiceLevel0.SetActive (true);
			}
			if (j > 800) {
				RiceLevel1.SetActive (true);
			}
		} else if (j >= 1000) {
			Rice_frmHarvester.SetActive (false);
		}
	}
}
