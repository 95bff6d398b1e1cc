using UnityEngine;

public class MarketLevel4 : MonoBehaviour {

	public GameObject WheatBag;
	// Use this for initialization
	void Start () {
		WheatBag.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
		// Once the trolley has hit the market trigger, the bag stays shown; nothing here hides it
		// again.
		if (trolli.MarketTrigger == true) {
			WheatBag.SetActive (true);
		}
	}
}
