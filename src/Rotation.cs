using UnityEngine;

public class Rotation : MonoBehaviour {
	int turned,poured;
	public GameObject Rice_frmHarvester,RiceLevel0,RiceLevel1;
	// Use this for initialization
	void Start () {
		turned = 0;
		poured = 0;
		RiceLevel0.SetActive (false);
		RiceLevel1.SetActive (false);

		Rice_frmHarvester.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {

		// Turns 5 degrees a frame while turned <= 90, so 19 frames give about 95 degrees. After that
		// poured climbs by 5 a frame: the first rice level appears past 400, the second past 800,
		// and the flow stops at 1000.
		if (trolli.choice == true && turned <=90) {
			transform.Rotate (new Vector3 (0, 5, 0));
			turned += 5;
		} else if (trolli.choice == true && turned >= 90 && poured < 1000) {
			poured += 5;
			Rice_frmHarvester.SetActive (true);
			if (poured > 400) {
				RiceLevel0.SetActive (true);
			}
			if (poured > 800) {
				RiceLevel1.SetActive (true);
			}
		} else if (poured >= 1000) {
			Rice_frmHarvester.SetActive (false);
		}
	}
}
