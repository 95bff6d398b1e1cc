/*
 * Plays the game end to end through Host's text commands and checks what a player would see. Run
 * points standard output at a fresh buffer and feeds each line to Host.Command, so a test can
 * assert on the change report, ad lines or OpenURL lines that a step prints. Play and Host.Load
 * reset the scene, game time and timeScale, but PlayerPrefs, RCC_Settings and the scripts' static
 * flags outlive a test, so tests that depend on saved levels set them first. On, Shows and
 * TractorHeld read state back through GameObject.Find, which sees only active objects of the
 * loaded scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share statics, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the game through example/'s commands, as a player does, and reads the scene back.
/// </summary>
public class GameTests {

	/// <summary>
	/// xUnit builds a new instance for each test, so the error stream is silenced before every one;
	/// MonoBehaviour.print writes there, and nothing here asserts on it.
	/// </summary>
	public GameTests (){
		// The engine's log: GameManager prints every frame.
		Console.SetError (TextWriter.Null);
	}

	/// <summary>
	/// Runs the command lines and returns what the host printed.
	/// </summary>
	static string Run (string lines){
		// A new writer on each call means the returned text holds only this call's lines, not
		// those of earlier Runs.
		StringWriter output = new StringWriter ();
		// Output is not restored afterwards, so anything printed between Runs lands in the
		// previous writer and is never returned.
		Console.SetOut (output);
		// Every line goes through Shown, so each step reports its own changes; a blank line is not
		// skipped but prints "unknown command: ".
		foreach (string line in lines.Split ('\n')) {
			Host.Command (line);
		}
		return output.ToString ();
	}

	/// <summary>
	/// From the menu, selects the level and waits out the loading panel; returns what was printed.
	/// </summary>
	static string Play (int level){
		// Loading the menu directly also resets Time.time to 0 and timeScale to 1, so the wait
		// below is measured from a known start.
		Host.Load (1);
		// Selecting a level loads Gameplay after more than 1.9 s and at most 2.1 s (see the
		// loading test), so 2.1 s, 105 frames of 0.02 s, always reaches the level; the returned
		// text contains the "Gameplay: ..." line listing the active objects.
		return Run ("click LevelSelection " + level + "\nwait 2.1");
	}

	static bool On (string name){
		// False both for an object that is hidden and for one that was destroyed or never built,
		// since Find skips inactive objects.
		return GameObject.Find (name) != null;
	}

	/// <summary>
	/// Each named object is on, or off (or gone) where the name starts with '-'.
	/// </summary>
	static void Shows (string names){
		foreach (string name in names.Split (' ')) {
			// A bare name must be on and a '-' name must be off; the name itself is the failure
			// message.
			Assert.True (On (name.TrimStart ('-')) != name.StartsWith ("-"), name);
		}
	}

	/// <summary>
	/// Level 6: the blade connected and turning, then the harvester once on each counted cell but
	/// the 22nd, 2.10.
	/// </summary>
	const string Harvest21 = "touch Hitch 1 BladeCol\nclick Connect\nclick press_StartRotation\ntouch Levels[5] 1 1.0 RT\ntouch Levels[5] 1 1.1 RT\ntouch Levels[5] 1 1.2 RT\ntouch Levels[5] 1 1.3 RT\ntouch Levels[5] 1 1.4 RT\ntouch Levels[5] 1 1.5 RT\ntouch Levels[5] 1 1.6 RT\ntouch Levels[5] 1 1.7 RT\ntouch Levels[5] 1 1.8 RT\ntouch Levels[5] 1 1.9 RT\ntouch Levels[5] 1 1.10 RT\n"
		+ "touch Levels[5] 1 2.0 RT\ntouch Levels[5] 1 2.1 RT\ntouch Levels[5] 1 2.2 RT\ntouch Levels[5] 1 2.3 RT\ntouch Levels[5] 1 2.4 RT\ntouch Levels[5] 1 2.5 RT\ntouch Levels[5] 1 2.6 RT\ntouch Levels[5] 1 2.7 RT\ntouch Levels[5] 1 2.8 RT\ntouch Levels[5] 1 2.9 RT\n";

	static bool TractorHeld (){
		// Needs Tractor active, because Find returns null for a hidden object; in level 6 Tractor
		// is off, so this is only used in levels 1, 8 and 9.
		return GameObject.Find ("Tractor").GetComponent<Rigidbody> ().isKinematic;
	}

	[Fact]
	public void Splash_loads_the_menu_after_two_seconds (){
		Host.Load (0);
		// 1.9 s is 95 frames and the splash has not moved on yet; 0.2 s more makes 105 frames, by
		// which time the menu has loaded.
		Run ("wait 1.9");
		Assert.Equal (0, Application.loadedLevel);
		Run ("wait 0.2");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void Menu_unlocks_the_level_buttons_up_to_the_saved_levels (){
		// Set before loading so that the menu reads the saved value when it starts.
		PlayerPrefs.SetInt ("levels", 3);
		Host.Load (1);
		for (int i = 0; i <= 10; i++) {
			// A saved value of 3 unlocks buttons 0 to 3, four in all, and leaves 4 to 10 locked.
			Assert.Equal (i <= 3, GameObject.Find ("levelsunloack[" + i + "]").GetComponent<Button> ().interactable);
		}
	}

	[Fact]
	public void Play_shows_the_level_selection_and_Back_returns (){
		Host.Load (1);
		// GuiButtons takes a string, so Host passes the third word as it is.
		Run ("click GuiButtons Play");
		Shows ("-GuiPanels[0] GuiPanels[1] GuiPanels[2]");
		Run ("click GuiButtons Back");
		Shows ("GuiPanels[0] -GuiPanels[1] -GuiPanels[2]");
	}

	[Theory]
	[InlineData ("RateUs", "details?id=com.example.farm.tractor.seeding.simulator")]
	[InlineData ("More", "developer?id=Example%20Studio&hl=en")]
	[InlineData ("game1", "details?id=com.example.boat.racer.game")]
	[InlineData ("game2", "details?id=com.example.bus.simulator")]
	public void Store_buttons_open_their_addresses (string button, string address){
		Host.Load (1);
		// Host returns after the first active object that has the method, and the stub prints each
		// address as an "OpenURL" line.
		Assert.Contains ("OpenURL https://play.google.com/store/apps/" + address, Run ("click GuiButtons " + button));
	}

	[Fact]
	public void Quit_asks_first_No_returns_and_Yes_quits (){
		Host.Load (1);
		Assert.Contains ("ad: quit", Run ("click GuiButtons Quit"));
		// The quit dialog hides both button groups while it shows.
		Shows ("QuitePanel -buttons -buttons1");
		Run ("click GuiButtons No");
		Shows ("-QuitePanel buttons buttons1");
		bool quit = false;
		Action quitting = () => quit = true;
		// The event is static, so the handler is removed again and cannot fire in later tests;
		// Host.Main's own handler is never added here.
		Application.quitting += quitting;
		Run ("click GuiButtons Yes");
		Application.quitting -= quitting;
		Assert.True (quit);
	}

	[Fact]
	public void Sound_buttons_mute_and_unmute (){
		Host.Load (1);
		Run ("click Soundon");
		Assert.True (AudioListener.pause);
		Shows ("-SoundOn SoundOff");
		Run ("click Soundoff");
		Assert.False (AudioListener.pause);
		Shows ("SoundOn -SoundOff");
	}

	[Fact]
	public void Level_selection_shows_the_loading_panel_then_runs_the_level (){
		Host.Load (1);
		// 1.9 s falls short of the loading delay, so the panel is still up and the menu is still
		// the loaded scene.
		Assert.Contains ("ad: interstitial", Run ("click GuiButtons Play\nclick LevelSelection 4\nwait 1.9"));
		Shows ("LoadingPanel -GuiPanels[1] -GuiPanels[2]");
		Assert.Equal (1, Application.loadedLevel);
		Run ("wait 0.2");
		Assert.Equal (2, Application.loadedLevel);
		// Level 4 uses Levels[3], because the level objects are indexed from zero.
		Shows ("Levels[3]");
	}

	[Theory]
	[InlineData (1, "CultivatorCol Tractor", "plough the Field")]
	[InlineData (2, "CutterCol", "seed your field")]
	[InlineData (3, "SprayCol Level3Field", "Water your Crops")]
	[InlineData (4, "TrollyCol", "buy some Feed")]
	[InlineData (5, "WaterMachineCol", "spray chemicals")]
	[InlineData (6, "-Tractor -TractorCamera -BrakeButton", "Harvest your Crops")]
	[InlineData (7, "TrollyCol", "Brought Rice")]
	[InlineData (8, "TrollyCol Rice1Lvl8 wheatBag", "sell your rice")]
	[InlineData (9, "TrollyCol", "buy some Sheeps")]
	[InlineData (10, "TrollyCol -wheatBag", "buy some Feed")]
	public void Each_level_sets_up_its_objective (int level, string shown, string objective){
		string scene = Play (level);
		Assert.Contains (objective, GameManager.Message);
		for (int i = 0; i < 10; i++) {
			// Exactly one of the ten level objects is on: index level - 1.
			Assert.Equal (i == level - 1, On ("Levels[" + i + "]"));
		}
		foreach (string collider in new string[] { "TrollyCol", "SprayCol", "CultivatorCol", "WaterMachineCol", "CutterCol" }) {
			// Each implement's collider is on only where the row names it; BladeCol is not checked
			// here, only in the attach test.
			Assert.Equal (shown.Contains (collider), On (collider));
		}
		Shows (shown);
		// Only level 8 moves and turns its trolley at the start; the text follows State's format,
		// one decimal for each axis.
		Assert.Equal (level == 8, scene.Contains ("trollii at (-26.3, 0.0, 50.7) turned (0.0, 90.0, 0.0)"));
	}

	[Theory]
	[InlineData (1, "CultivatorCol", "Cultivator StartButton -oldCultivator")]
	[InlineData (2, "CutterCol", "Cutter CutterButton -oldCutter")]
	[InlineData (3, "SprayCol", "SprayMachine SprayButton -oldSprayMachine")]
	[InlineData (4, "TrollyCol", "Trolly -OldTrolly -StartButton")]
	[InlineData (5, "WaterMachineCol", "SprayMachinelvl5 SprayButtonLvl5 -OldSprayMachinelvl5")]
	[InlineData (6, "BladeCol", "Blade StartRotationButton -OldBlade")]
	public void Touching_the_hitch_and_Connect_attach_the_implement (int level, string tag, string shown){
		Play (level);
		// A single touch sends enter and stay once, raising the hitch flags; one 0.02 s frame then
		// lets Update show the connect button.
		Run ("touch Hitch 1 " + tag + "\nwait 0.02");
		Shows ("ConnectButton Arrow[0]");
		Run ("click Connect");
		Shows (shown);
		for (int i = 0; i < 10; i++) {
			// After a successful connect, every guide arrow is off.
			Assert.False (On ("Arrow[" + i + "]"));
		}
	}

	[Theory]
	[InlineData ("")]
	[InlineData ("touch Hitch 1 CultivatorCol\nleave Hitch CultivatorCol")]
	public void Connect_without_the_hitch_in_place_changes_nothing (string lines){
		Play (1);
		// Trim drops the leading newline of the empty row, so no blank "unknown command" line is
		// sent first.
		Run ((lines + "\nclick Connect").Trim ());
		Assert.False (Attachtrolly.isTriggerStay);
		// Without isTriggerStay, Connect leaves the old implement and the first arrow as they
		// were.
		Shows ("oldCultivator -Cultivator -StartButton Arrow[0]");
	}

	[Fact]
	public void Pause_and_resume (){
		Play (1);
		Assert.Contains ("ad: level complete", Run ("click CanvasButtons pause"));
		Shows ("PausePanel -Rcc");
		// Pause slows game time to 0.0001 rather than stopping it.
		Assert.Equal (0.0001f, Time.timeScale);
		Run ("click CanvasButtons resume");
		Shows ("-PausePanel Rcc");
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void Restart_reloads_the_level_as_it_began (){
		Play (3);
		Run ("touch Hitch 1 SprayCol\nclick Connect\nclick CanvasButtons pause\nclick CanvasButtons restart");
		Assert.Equal (2, Application.loadedLevel);
		// The reload undoes the connection: the old machine is back and the panel is closed.
		Shows ("oldSprayMachine -SprayMachine Levels[2] Rcc -PausePanel");
		Assert.Equal (1, Time.timeScale);
	}

	[Theory]
	[InlineData ("mainmenu")]
	[InlineData ("next")]
	public void Main_menu_and_next_return_to_the_menu_running (string button){
		Play (1);
		Run ("click CanvasButtons pause\nclick CanvasButtons " + button);
		Assert.Equal (1, Application.loadedLevel);
		// Leaving from a paused level must set timeScale back to 1, or the menu would run at the
		// pause rate.
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void A_paused_game_holds_back_its_Invokes (){
		Play (4);
		// At 0.0001 speed, 13 s is 650 frames but only 0.0013 s of game time, far short of the
		// trolley's 12 s Invoke.
		Run ("touch Hitch 1 TrollyCol\nclick Connect\ntouch Trolly 1 Market\nclick CanvasButtons pause\nwait 13");
		Assert.False (On ("CompletePanel"));
		// After resume, 12.1 s is 605 frames at full speed, a few frames past the 12 s due time.
		Run ("click CanvasButtons resume\nwait 12.1");
		Assert.True (On ("CompletePanel"));
	}

	[Fact]
	public void Brake_holds_the_tractor_and_lets_it_go (){
		Play (1);
		Run ("click Press_TractorStop");
		Assert.True (TractorHeld ());
		Run ("click Press_TractorStop");
		Assert.False (TractorHeld ());
		Run ("click Press_TractorStop");
		// Each click flips the brake: held, free, held.
		Assert.True (TractorHeld ());
	}

	[Fact]
	public void Steering_mode_cycles_none_wheel_accelerometer_none_wheel (){
		Play (1);
		// The fourth click gives the same mode as the first, so the modes repeat every three
		// clicks.
		foreach (string mode in new string[] { "True False", "False True", "False False", "True False" }) {
			Run ("click Fcontrollers");
			Assert.Equal (mode, RCC_Settings.Instance.useSteeringWheelForSteering + " " + RCC_Settings.Instance.useAccelerometerForSteering);
		}
	}

	[Fact]
	public void Level_complete_never_lowers_the_saved_levels (){
		PlayerPrefs.SetInt ("levels", 3);
		Play (1);
		Run ("touch Hitch 1 CultivatorCol\nclick Connect\ntouch Cultivator 32 Field\nwait 0.1");
		Shows ("CompletePanel -Rcc");
		Assert.Equal (0.0001f, Time.timeScale);
		// Completing level 1 with 3 saved keeps 3, because the saved value only rises.
		Assert.Equal (3, PlayerPrefs.GetInt ("levels"));
	}

	/// <summary>
	/// Each objective from its level's start: the complete panel shows on the last line and not
	/// before, and only once; the saved levels rises to the level, and seen holds lines that the host printed.
	/// </summary>
	[Theory]
	[InlineData (1, "touch Hitch 1 CultivatorCol\nclick Connect\ntouch Cultivator 32 Field\nwait 0.1", "Cultivator on")]
	[InlineData (2, "touch Hitch 1 CutterCol\nclick Connect\ntouch Cutter 40 Field\nwait 0.1", "oldCutter gone|Cutter on")]
	[InlineData (3, "touch Hitch 1 SprayCol\nclick Connect\nclick press\ntouch SprayMachine 29 Field\nwait 0.1", "SprayEffect1 on")]
	[InlineData (4, "touch Hitch 1 TrollyCol\nclick Connect\ntouch Trolly 1 Market\nwait 0.1\nwait 12", "WheatBag on|Trolly on")]
	[InlineData (5, "touch Hitch 1 WaterMachineCol\nclick Connect\nclick SprayStart5\ntouch SprayMachinelvl5 300 1.0 RT\ntouch SprayMachinelvl5 300 1.11 RT\ntouch SprayMachinelvl5 1 2.7 RT\nwait 0.1", "SprayEffect on")]
	[InlineData (6, Harvest21 + "touch Levels[5] 1 2.10 RT\nwait 0.1", "RotatingBlade on|OldRotatingBlade off|HarvesterBlade on at (0.0, -0.3, 0.0)|Crow1[0] off|rice on")]
	[InlineData (7, "touch Hitch 1 TrollyCol\nclick Connect\ntouch Trolly 1 Harvester\nwait 1\nwait 11.1", "Levels[6] on turned (0.0, 95.0, 0.0)|Rice_frmHarvester on|Rice_frmHarvester off|RiceLevel0 on|RiceLevel1 on")]
	[InlineData (8, "touch Hitch 1 TrollyCol\nclick Connect\ntouch Levels[7] 1 Level8Completion\nwait 12.1", "Tractor on held|CowBoy1 on|CowBoy2 on|TractorCamera on at (0.0, 12.0, 25.0)")]
	[InlineData (9, "touch Hitch 1 TrollyCol\nclick Connect\ntouch Levels[8] 1 Level8Completion\nwait 12.1\ntouch Trolly 1 Market\nwait 12.1", "Tractor on held|marketpick on|CowBoy1 on|CowBoy2 on|Grass on|CowBoy1Handshake off|CowBoy2Handhake off|Tractor on|TractorCamera on at (0.0, 2.0, 0.0)")]
	[InlineData (10, "touch Hitch 1 TrollyCol\nclick Connect\ntouch Trolly 1 Market\nwait 12.1", "Trolly on")]
	public void Each_objective_completes_its_level (int level, string lines, string seen){
		// Starting from 0 lets the final assert show that completion raised the saved value to
		// exactly this level.
		PlayerPrefs.SetInt ("levels", 0);
		Play (level);
		string[] steps = lines.Split ('\n');
		// Every step but the last must leave the complete panel off.
		string output = Run (string.Join ("\n", steps.SkipLast (1)));
		Assert.DoesNotContain ("CompletePanel on", output);
		string last = Run (steps.Last ());
		Assert.Contains ("CompletePanel on", last);
		// Several frames run after completion, yet the level-complete ad prints exactly once.
		Assert.Single (last.Split ('\n'), line => line == "ad: level complete");
		foreach (string line in seen.Split ('|')) {
			// Each expected line must match a whole printed line, for example "Cultivator on".
			Assert.Contains (line, (output + last).Split ('\n'));
		}
		Assert.Equal (level, PlayerPrefs.GetInt ("levels"));
	}

	/// <summary>
	/// Short of the mark (for level 6, on one cell however long), with the tool off (also after a
	/// restart), with a count from before a restart, or with another level's counter or flag,
	/// nothing completes.
	/// </summary>
	[Theory]
	[InlineData (1, "touch Hitch 1 CultivatorCol\nclick Connect\ntouch Cultivator 31 Field")]
	[InlineData (2, "touch Hitch 1 CutterCol\nclick Connect\ntouch Cutter 39 Field")]
	[InlineData (3, "touch Hitch 1 SprayCol\nclick Connect\nclick press\ntouch SprayMachine 28 Field")]
	[InlineData (3, "touch Hitch 1 SprayCol\nclick Connect\nclick press\nclick press\ntouch SprayMachine 29 Field")]
	[InlineData (5, "touch Hitch 1 WaterMachineCol\nclick Connect\nclick SprayStart5\ntouch SprayMachinelvl5 600 1.0 RT")]
	[InlineData (5, "touch Hitch 1 WaterMachineCol\nclick Connect\nclick SprayStart5\nclick SprayStart5\ntouch SprayMachinelvl5 601 1.0 RT")]
	[InlineData (5, "click SprayStart5\nclick CanvasButtons restart\ntouch Hitch 1 WaterMachineCol\nclick Connect\ntouch SprayMachinelvl5 601 1.0 RT")]
	[InlineData (6, Harvest21 + "touch Levels[5] 22 1.0 RT")]
	[InlineData (6, Harvest21 + "click press_StartRotation\ntouch Levels[5] 1 2.10 RT")]
	[InlineData (1, "touch Hitch 1 CultivatorCol\nclick Connect\ntouch Cultivator 31 Field\nclick CanvasButtons restart\ntouch Hitch 1 CultivatorCol\nclick Connect\ntouch Cultivator 1 Field")]
	[InlineData (1, "touch Hitch 1 CutterCol\nclick Connect\ntouch Cutter 40 Field")]
	[InlineData (8, "touch Hitch 1 TrollyCol\nclick Connect\ntouch Trolly 1 Market\nwait 12")]
	public void Nothing_completes_short_of_the_objective (int level, string lines){
		Play (level);
		// The extra tenth of a second gives Update frames in which to react; with 31 of 32 cells,
		// or 1 after a restart resets the count to 0, the panel stays off.
		Run (lines + "\nwait 0.1");
		Assert.False (On ("CompletePanel"));
	}

	[Theory]
	[InlineData (8, "touch Levels[7] 1 Level8Completion\nclick Press_TractorStop\nclick Press_TractorStop\ntouch Levels[7] 1 Level8Completion")]
	[InlineData (9, "touch Levels[8] 1 Level8Completion\nwait 12.1\ntouch Levels[8] 1 Level8Completion")]
	public void A_second_market_arrival_starts_nothing (int level, string lines){
		Play (level);
		Run (lines);
		// The first arrival holds the tractor; once that hold is released, a second arrival must
		// not hold it again.
		Assert.False (TractorHeld ());
	}
}
