/*
 * Runs one gameplay scene for the level stored in GuiManager.LevelNumber. Awake hides every
 * attachment collider, and Start shows the level's own objects, its collider and its mission
 * Message. Update then polls static counters and flags kept by other scripts to decide when the
 * level is done. UI buttons call the public methods. Toggles such as press_StartRotation and
 * SprayStart5 flip static bools that Harvesting and SprayLvl5 read to know whether cutting or
 * spraying is on. LevelComplete nearly freezes time, shows the complete panel and saves progress
 * to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Mission text for the current level. It is cleared in Awake and set in Start, and it is
	/// static so other scripts can read it without a reference.
	/// </summary>
	public static string Message;
	public GameObject Trolly, OldTrolly, OldRotatingBlade, RotatingBlade, HarvesterBlade,Rcc,Blade, OldBlade;
	public GameObject oldCutter, Cutter;
	public GameObject Cultivator,oldCultivator;
	public GameObject oldSprayMachine;
	public GameObject SprayMachine;
	public GameObject Tractor;
	public GameObject TractorCamera;
	public GameObject trollii;
	public GameObject OldSprayMachinelvl5, SprayMachinelvl5;
	public GameObject StartButton,SprayButton,SprayButtonLvl5,StartRotationButton,BrakeButton, CutterButton,ConnectButton;
	public GameObject PausePanel,CompletePanel;
	public GameObject Level3Field, Rice1Lvl8, Rice2lvl8, SprayEffect, SprayEffect1;
	public GameObject Rice1, Rice2;
	public GameObject wheatBag;
	/// <summary>
	/// Static toggle states shared with other scripts: Harvesting counts only while choice1 is
	/// false, and SprayLvl5 counts only while choice5 is false. Static values survive a scene
	/// reload, which is why Awake and Start set them back to true.
	/// </summary>
	public static bool choice, choice1, choice2, choice5;
	public GameObject[]  Levels;
	public GameObject TrollyCol, SprayCol, CultivatorCol, WaterMachineCol, CutterCol;
	public GameObject[] Arrow;
	/// <summary>
	/// Steering mode state cycled by Fcontrollers; both false means neither wheel nor accelerometer
	/// steering is used.
	/// </summary>
	public bool issteering, isaccelometer;
	Rigidbody rb;
	/// <summary>
	/// Brake toggle for Press_TractorStop; true means the next press freezes the tractor.
	/// </summary>
	bool choice3;

	void Awake(){

		// Every attachment collider starts hidden, and Start enables only the one the chosen level
		// uses.
		wheatBag.SetActive (false);
		TrollyCol.SetActive (false);
		SprayCol.SetActive (false);
		CultivatorCol.SetActive (false);
		WaterMachineCol.SetActive (false);
		CutterCol.SetActive (false);
		Message = string.Empty;
		choice5 = true;
	}

	// Use this for initialization
	void Start (){
		
		choice3 = true;
	// Cached for Press_TractorStop, so the Tractor object must carry a Rigidbody.
	rb =	Tractor.GetComponent<Rigidbody> ();
		BrakeButton.SetActive (true);
		ConnectButton.SetActive (false);
		// Restores the normal time scale after the near-zero value set by the pause or complete
		// panel, which matters when the restart button reloads this scene.
		Time.timeScale = 1;
		// Only entries below the level number are touched. For example, with LevelNumber 3, i = 0,
		// 1 and 2 deactivate Levels[0] to Levels[2], then i = 3 activates Levels[2], leaving only
		// that one shown.
		for (int i = 0; i <= GuiManager.LevelNumber; i++) {
			if (i == GuiManager.LevelNumber) {
				Levels [i-1].SetActive (true);
			} else {
				Levels [i].SetActive (false);
			}
		}
		// Expects Arrow to hold at least ten entries; Connect hides the same ten once something is
		// attached.
		for (int i = 0; i < 10; i++) {
			Arrow [i].SetActive (true);
		}
		choice = true;
		choice1 = true;
		choice2 = true;
		// Each level from 1 to 10 sets its mission text, and most enable one attachment collider;
		// any other number leaves all colliders hidden and Message empty.
		if (GuiManager.LevelNumber == 1) {
			CultivatorCol.SetActive (true);
			Message = "Connect Caltivator with the  tractor, Fill the Fuel and plough the Field.";

		} else if(GuiManager.LevelNumber == 2){
			CutterCol.SetActive (true);
			Message = "Connect Box Drill with the tractor, Fill the Fuel  and seed your field.";
		}
		else if(GuiManager.LevelNumber == 3){
			SprayCol.SetActive (true);
			Level3Field.SetActive (true);
			Message = "Connect Electrogator, Fill the Fuel and Water your Crops.";
		}
		else if(GuiManager.LevelNumber == 4){
			TrollyCol.SetActive (true);
			Message = "Connect trolly with the tractor, Fill the Fuel  and buy some Feed from the market.";
		}
		else if(GuiManager.LevelNumber == 5){
			WaterMachineCol.SetActive (true);
			Message = "Connect Spray Machine with the tractor, Fill the Fuel  and spray chemicals on your crops to protect it from insects.";
		}
		else if(GuiManager.LevelNumber == 6){
			// Level 6 is played with the harvester, so the tractor, its camera and the brake
			// button are switched off.
			BrakeButton.SetActive (false);
			Tractor.SetActive (false);
			TractorCamera.SetActive (false);
			Message = "Connect Blade with the Combine Harvester, Fill the Fuel and Harvest your Crops.";
		}
		else if(GuiManager.LevelNumber == 7){
			TrollyCol.SetActive (true);
			Message = "Connect Trolly with the Tractor, fill the Fuel and Brought Rice from the Harvester.";
		}
		else if(GuiManager.LevelNumber == 8){
			TrollyCol.SetActive (true);
			// Moves and turns the trolley into its level 8 starting spot, relative to where it
			// sits in the scene.
			trollii.transform.Translate (new Vector3 (-26.33f, 0, 50.73f));
			trollii.transform.Rotate (new Vector3 (0, 90, 0));
			Rice1Lvl8.SetActive (true);
			wheatBag.SetActive (true);
			Message = "Connect Rice Filled Trolly with the Tractor, Fill the Fuel and sell your rice in the market.";
		}
		else if(GuiManager.LevelNumber == 9){
			TrollyCol.SetActive (true);
			Message = "Now You have make some money, Connect Trolly with the Tractor, Go to animal market and buy some Sheeps.";
		}

		else if(GuiManager.LevelNumber == 10){
			TrollyCol.SetActive (true);
			Message = "Connect trolly with the tractor, Fill the Fuel  and buy some Feed from the market.";
		}
	}

	public void Update(){
		// Logs the level 5 spray counter every frame.
		print (SprayLvl5.count );
		// Once shown, the connect button is not hidden again by this script.
		if (Attachtrolly.isTriggerStay == true) {
			ConnectButton.SetActive (true);
		}
		// Only the first matching branch runs in a frame. Each branch clears its counter or flag
		// at once so the next frame does not start LevelComplete again. Levels 4, 7, 9 and 10
		// share the trolli.levelcomplete flag.
		if (Cultvatorstart.count >= 32 && GuiManager.LevelNumber == 1) {
			Invoke ("LevelComplete",0f);
			Cultvatorstart.count = 0;
		
		}
		else if (FeedProcessingLvl2.count >= 40 && GuiManager.LevelNumber == 2) {
			Invoke ("LevelComplete",0f);
			FeedProcessingLvl2.count = 0;

		}
		else if (SprayStart.count >= 29 && GuiManager.LevelNumber == 3) {
			Invoke ("LevelComplete",0f);
			SprayStart.count = 0;

		} else if (trolli.levelcomplete == true && GuiManager.LevelNumber == 4) {
			Invoke ("LevelComplete", 0f);
			trolli.levelcomplete = false;
		}
		else if (SprayLvl5.count >600 && GuiManager.LevelNumber == 5) {
			Invoke ("LevelComplete", 0f);
			SprayLvl5.count = 0;
		}
		else if (Harvesting.count > 21 && GuiManager.LevelNumber == 6) {
			Invoke ("LevelComplete", 0f);
			Harvesting.count = 0;
		}
		else if (trolli.levelcomplete == true && GuiManager.LevelNumber == 7) {
			Invoke ("LevelComplete", 0f);
			trolli.levelcomplete = false;
		}
		else if(PickLevel8Completion.levelcomplete == true && GuiManager.LevelNumber == 8){
			Invoke ("LevelComplete", 0f);
			PickLevel8Completion.levelcomplete = false;
		}
		else if (trolli.levelcomplete == true && GuiManager.LevelNumber == 9) {
			Invoke ("LevelComplete", 0f);
			trolli.levelcomplete = false;
		}
		else if (trolli.levelcomplete == true && GuiManager.LevelNumber == 10) {
			Invoke ("LevelComplete", 0f);
			trolli.levelcomplete = false;
		}
	}
	/// <summary>
	/// Handles the pause and end panel buttons by name; an unknown name does nothing.
	/// </summary>
	public void CanvasButtons(string button){
		if (button == "pause") {
			Rcc.SetActive (false);
			// A tiny time scale rather than zero nearly halts physics and Invoke timers; resume
			// sets it back to 1.
			Time.timeScale = 0.0001f;
			PausePanel.SetActive (true);
			AdsManager.Instance.Levelcomplete ();
		} else if (button == "restart") {
			Rcc.SetActive (true);
			PausePanel.SetActive (false);
			// The reload leaves Time.timeScale alone; Start in the reloaded scene sets it back to
			// 1.
			Application.LoadLevel(Application.loadedLevel);
		} else if (button == "mainmenu") {
			Rcc.SetActive (true);
			Time.timeScale = 1;
			Application.LoadLevel ("Mainmenu");
		} else if (button == "next") {
			Rcc.SetActive (true);
			Time.timeScale = 1;
			Application.LoadLevel ("Mainmenu");
		} else if (button == "resume") {
			Rcc.SetActive (true);
			Time.timeScale = 1;
			PausePanel.SetActive (false);
		}
	}

	/// <summary>
	/// Switches the tractor between kinematic, held still, and dynamic. The first press after Start
	/// freezes it.
	/// </summary>
	public void Press_TractorStop(){
		if (choice3 == true) {
			rb.isKinematic = true;
			choice3 = false;
		} else {
			rb.isKinematic = false;
			choice3 = true;
		}
	}

	/// <summary>
	/// Reached for every level through Update. Progress is kept as the highest finished level
	/// number: finishing level 3 with a saved 2 stores 3, while replaying level 1 later leaves 3 in
	/// place. GuiManager then unlocks level buttons 0 to 3.
	/// </summary>
	public void LevelComplete(){
		Rcc.SetActive (false);
		CompletePanel.SetActive (true);
		Time.timeScale = 0.0001f;
		AdsManager.Instance.Levelcomplete ();

		if (GuiManager.LevelNumber > PlayerPrefs.GetInt ("levels")) {
			PlayerPrefs.SetInt ("levels", GuiManager.LevelNumber);

		}
	}


	/// <summary>
	/// Toggles SprayEffect1; choice is true while the effect is hidden.
	/// </summary>
	public void press(){
		if (choice == true) {
			SprayEffect1.SetActive (true);
			choice = false;

		} else {
			SprayEffect1.SetActive (false);
			choice = true;
		}
	}

	/// <summary>
	/// Each press moves to the next steering mode, from off to steering wheel to accelerometer and
	/// back to off, and sets the RCC_Settings flags to match.
	/// </summary>
	public void Fcontrollers(){
		if (issteering == false && isaccelometer == false) {
			issteering = true;
			RCC_Settings.Instance.useSteeringWheelForSteering = true;
			RCC_Settings.Instance.useAccelerometerForSteering = false;
		} else if (issteering == true && isaccelometer == false) {
			isaccelometer = true;
			RCC_Settings.instance.useAccelerometerForSteering  = true;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
		} else {
			issteering = false;
			isaccelometer = false;
			RCC_Settings.instance.useAccelerometerForSteering = false;
			RCC_Settings.instance.useSteeringWheelForSteering = false;
		}
	}

	/// <summary>
	/// Turns the level 5 spray on and off. While SprayEffect is shown, choice5 is false, and that
	/// is what lets SprayLvl5 count.
	/// </summary>
	public void SprayStart5(){
		if (choice5 == true) {
			SprayEffect.SetActive (true);
			choice5 = false;
		} else {
			SprayEffect.SetActive (false);
			choice5 = true;
		}
	}

	/// <summary>
	/// Lowers the harvester blade by 0.27 and swaps in the rotating model, or raises it by the same
	/// amount and swaps back, so repeated presses keep the original height. choice1 false means
	/// cutting, which Harvesting waits for.
	/// </summary>
	public void press_StartRotation(){
		if (choice1 == true) {

			HarvesterBlade.transform.Translate (0, -0.27f, 0);
			OldRotatingBlade.SetActive (false);
			RotatingBlade.SetActive (true);
			choice1 = false;

		} else {
			HarvesterBlade.transform.Translate (0, 0.27f, 0);
			RotatingBlade.SetActive (false);
			OldRotatingBlade.SetActive (true);
			choice1 = true;
		}
	}

	/// <summary>
	/// Attaches whatever the Attachtrolly flags say the tractor is standing in, and hides the ten
	/// guide arrows. The first cultivator check runs on its own, outside the chain, and only shows
	/// the start button.
	/// </summary>
	public void Connect(){

		if (Attachtrolly.isCultivatorStay == true) {
			for (int i = 0; i < 10; i++) {
				Arrow [i].SetActive (false);
			}
			StartButton.SetActive (true);
		}
		// Only the first true flag in this chain is handled, in this order: trolley, blade,
		// cultivator, spray machine, cutter, level 5 sprayer.
		if (Attachtrolly.isTrollyStay == true) {
			OldTrolly.SetActive (false);
			Trolly.SetActive (true);
			for (int i = 0; i < 10; i++) {
				Arrow [i].SetActive (false);
			}

		} else if (Attachtrolly.isBladeStay == true) {
			OldBlade.SetActive (false);
			Blade.SetActive (true);
			StartRotationButton.SetActive (true);
			for (int i = 0; i < 10; i++) {
				Arrow [i].SetActive (false);
			}

		} else if (Attachtrolly.isCultivatorStay == true) {
			oldCultivator.SetActive (false);
			Cultivator.SetActive (true);
			for (int i = 0; i < 10; i++) {
				Arrow [i].SetActive (false);
			}
		}
		else if (Attachtrolly.isSprayMachineStay == true) {
			SprayButton.SetActive (true);
			oldSprayMachine.SetActive (false);
			SprayMachine.SetActive (true);
			for (int i = 0; i < 10; i++) {
				Arrow [i].SetActive (false);
				
			}

		}
		else if (Attachtrolly.isCutterStay == true) {
			// The old cutter is destroyed rather than hidden, so it cannot be shown again in this
			// scene.
			Destroy (oldCutter);
			Cutter.SetActive (true);
			CutterButton.SetActive (true);
			for (int i = 0; i < 10; i++) {
				Arrow [i].SetActive (false);

			}
		}
		else if (Attachtrolly.isSprayStaylvl5 == true) {
			SprayButtonLvl5.SetActive (true);
			OldSprayMachinelvl5.SetActive (false);
			SprayMachinelvl5.SetActive (true);
			for (int i = 0; i < 10; i++) {
				Arrow [i].SetActive (false);

			}
		}
	}
}
