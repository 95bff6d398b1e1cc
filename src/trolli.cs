using UnityEngine;

/// <summary>
/// The attached trolley. At the market it raises MarketTrigger (the feed bag shows), at the
/// harvester it raises choice (the pipe turns and pours the rice); either way levelcomplete is
/// raised 12 seconds later for GameManager.
/// </summary>
public class trolli : MonoBehaviour {

	public static bool MarketTrigger, choice, levelcomplete;
	// Use this for initialization
	void Start () {
		MarketTrigger = false;
		choice = false;
		levelcomplete = false;
	}

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Market") {
			MarketTrigger = true;
			Invoke ("LevelComplete", 12f);
		} else if (col.gameObject.tag == "Harvester") {
			choice = true;
			Invoke ("LevelComplete", 12f);
		}
	}

	void LevelComplete(){
		levelcomplete = true;
	}
}
