/*
 * Drives the main menu. It unlocks level buttons from saved progress, switches menu panels by
 * button name and toggles sound. When a level is chosen, it stores the level number in the static
 * LevelNumber, shows the loading panel and loads scene 2 two seconds later. GameManager reads
 * LevelNumber in that scene's Start and writes the "levels" progress that Start here reads.
 */
using UnityEngine;

public class GuiManager : MonoBehaviour {

	public GameObject[] GuiPanels;
	public GameObject LoadingPanel,QuitePanel;
	public GameObject SoundOn,SoundOff;
	public GameObject buttons,buttons1;
	public GameObject levelsunloack;
	/// <summary>
	/// Static so it survives the scene load; here only LevelSelection sets it.
	/// </summary>
	public static int LevelNumber;
	public float delayTime;

	// Use this for initialization
	void Start () {
		buttons.SetActive (true);
		buttons1.SetActive (true);
		// Unlocks child buttons 0 up to and including the saved value, so a saved 3 makes four
		// buttons usable. With nothing saved, GetInt returns 0 and only the first is unlocked. The
		// container needs more children than the saved number.
		for (int i = 0; i <= PlayerPrefs.GetInt("levels"); i++) {
			levelsunloack.transform.GetChild (i).GetComponent<UnityEngine.UI.Button>().interactable = true;

		}
		}
	
	// Update is called once per frame
	void Update () {
		// Asks the ad manager for the banner on every frame.
		AdsManager.Instance.showBanner();
	}
	/// <summary>
	/// Switches panels, opens store pages or handles quitting by button name; "Sound" and unknown
	/// names do nothing.
	/// </summary>
	public void GuiButtons(string button){
		if (button == "Play") {
			GuiPanels [0].SetActive (false);
			GuiPanels [1].SetActive (true);
			GuiPanels [2].SetActive (true);
		} else if (button == "Back") {
			GuiPanels [1].SetActive (false);
			GuiPanels [0].SetActive (true);
			GuiPanels [2].SetActive (false);
		} else if (button == "RateUs") {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.farm.tractor.seeding.simulator");
		} else if (button == "More") {
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
		}
		else if (button == "game1") {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.boat.racer.game");
		}
		else if (button == "game2") {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.bus.simulator");
		}
		else if(button == "Sound"){

		}
		else if(button == "Quit"){
			buttons.SetActive (false);
			buttons1.SetActive (false);
			QuitePanel.SetActive (true);
			AdsManager.Instance.Levelquit ();
		}
		else if (button == "Yes") {
			Application.Quit ();
		}
		else if (button == "No") {
			QuitePanel.SetActive (false);
			buttons.SetActive (true);
			buttons1.SetActive (true);
		}
	}

	public void LevelSelection(int level_num){
		GuiPanels [1].SetActive (false);
		LoadingPanel.SetActive (true);
		GuiPanels [2].SetActive (false);
		// delayTime is set here, but the Invoke below uses its own fixed two-second delay.
		delayTime = 3;
		LevelNumber = level_num;
		Invoke ("load",2);
		AdsManager.Instance.ShowInterstitail ();
	}
	/// <summary>
	/// Soundon pauses all audio and shows the off icon; Soundoff resumes audio and swaps the icons
	/// back.
	/// </summary>
	public void Soundon(){
		SoundOn.SetActive (false);
		SoundOff.SetActive (true);
		AudioListener.pause = true;
	}
	public void Soundoff(){
		SoundOn.SetActive (true);
		SoundOff.SetActive (false);
		AudioListener.pause = false;
	}
	void load(){
		// Loads the scene at build index 2 by its number.
		Application.LoadLevel (2);
	}
}
