// The start: does the engine's part for the game. It builds the three scenes with blank
// placeholder objects, wires each script's fields, and takes typed commands standing for the
// player's taps and drives, one a line, printing what changed on the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host {

	/// <summary>
	/// What a Unity scene holds hidden until a script shows it.
	/// </summary>
	static readonly string[] Hidden = {
		"PausePanel", "CompletePanel", "LoadingPanel", "QuitePanel", "GuiPanels[1]", "GuiPanels[2]", "SoundOff",
		"ConnectButton", "StartButton", "SprayButton", "SprayButtonLvl5", "StartRotationButton", "CutterButton",
		"Trolly", "Blade", "Cultivator", "SprayMachine", "SprayMachinelvl5", "Cutter", "RotatingBlade",
		"SprayEffect", "SprayEffect1", "Level3Field", "Rice1Lvl8", "Rice2lvl8", "CowBoy1", "CowBoy2"
	};

	public static void Main (){
		bool quit = false;
		Application.quitting += () => quit = true;
		Load (0);
		string line;
		while (!quit && (line = Console.ReadLine ()) != null) {
			Command (line);
		}
	}

	/// <summary>
	/// Starts the game at the given scene as a device does at launch: game time from 0, running.
	/// </summary>
	public static void Load (int level){
		Engine.levels = new string[] { "Splash", "Mainmenu", "Gameplay" };
		Engine.build = Build;
		Time.time = 0;
		Time.timeScale = 1;
		Shown (() => Application.LoadLevel (level));
	}

	/// <summary>
	/// wait S, click Method [arg], touch Object N Tag, leave Object Tag.
	/// </summary>
	public static void Command (string line){
		Shown (() => Do (line.Trim ().Split (' ')));
	}

	static void Do (string[] words){
		if (words [0] == "wait" && words.Length == 2) {
			Engine.Run (float.Parse (words [1], CultureInfo.InvariantCulture));
		} else if (words [0] == "click" && words.Length >= 2) {
			foreach (GameObject o in Engine.scene.Where (o => o.activeSelf)) {
				MonoBehaviour behaviour = o.GetComponent<MonoBehaviour> ();
				MethodInfo method = behaviour == null ? null : behaviour.GetType ().GetMethod (words [1]);
				if (method != null) {
					object[] arguments = method.GetParameters ().Select (p => p.ParameterType == typeof (int) ? (object)int.Parse (words [2]) : words [2]).ToArray ();
					method.Invoke (behaviour, arguments);
					return;
				}
			}
			Console.WriteLine ("no active object has " + words [1]);
		} else if ((words [0] == "touch" && words.Length >= 4) || (words [0] == "leave" && words.Length >= 3)) {
			GameObject target = GameObject.Find (words [1]);
			if (target == null) {
				Console.WriteLine ("no active object " + words [1]);
				return;
			}
			bool touch = words [0] == "touch";
			GameObject other = new GameObject ("collider");
			other.tag = string.Join (" ", words.Skip (touch ? 3 : 2));
			Collider collider = other.AddComponent<Collider> ();
			if (touch) {
				for (int i = 0; i < int.Parse (words [2]); i++) {
					target.SendMessage ("OnTriggerEnter", collider);
					target.SendMessage ("OnTriggerStay", collider);
				}
			} else {
				target.SendMessage ("OnTriggerExit", collider);
			}
			UnityEngine.Object.Destroy (other);
		} else {
			Console.WriteLine ("unknown command: " + string.Join (" ", words));
		}
	}

	/// <summary>
	/// Runs one step and prints what changed: a new scene by its name and the objects that are on
	/// (with their state beyond "on"), else each object whose state changed; and GameManager's
	/// message when it changed.
	/// </summary>
	static void Shown (Action step){
		List<GameObject> scene = Engine.scene;
		Dictionary<GameObject, string> before = scene.ToDictionary (o => o, State);
		string message = GameManager.Message;
		step ();
		if (Engine.scene != scene) {
			Console.WriteLine (Engine.levels [Application.loadedLevel] + ": " + string.Join (", ", Engine.scene.Where (o => o.activeSelf).Select (o => o.name + State (o).Substring (2))));
		} else {
			foreach (GameObject o in Engine.scene.Where (o => !before.ContainsKey (o) || before [o] != State (o))) {
				Console.WriteLine (o.name + " " + State (o));
			}
			foreach (GameObject o in before.Keys.Where (o => !Engine.scene.Contains (o))) {
				Console.WriteLine (o.name + " gone");
			}
		}
		if (GameManager.Message != message) {
			Console.WriteLine ("Message: " + GameManager.Message);
		}
	}

	static string State (GameObject o){
		string state = o.activeSelf ? "on" : "off";
		string zero = new Vector3 ().ToString ();
		if (o.transform.position.ToString () != zero) {
			state += " at " + o.transform.position;
		}
		if (o.transform.eulerAngles.ToString () != zero) {
			state += " turned " + o.transform.eulerAngles;
		}
		Button button = o.GetComponent<Button> ();
		if (button != null && button.interactable) {
			state += " unlocked";
		}
		Rigidbody body = o.GetComponent<Rigidbody> ();
		if (body != null && body.isKinematic) {
			state += " held";
		}
		return state;
	}

	/// <summary>
	/// Makes the objects of scene N: 0 Splash, 1 Mainmenu, 2 Gameplay.
	/// </summary>
	static void Build (int level){
		if (level == 0) {
			new GameObject ("Splash").AddComponent<NextScene> ();
		} else if (level == 1) {
			GuiManager gui = new GameObject ("GuiManager").AddComponent<GuiManager> ();
			Fill (gui, 3);
			for (int i = 0; i <= 10; i++) {
				GameObject child = new GameObject ("levelsunloack[" + i + "]");
				child.AddComponent<Button> ();
				child.transform.SetParent (gui.levelsunloack.transform);
			}
		} else {
			new GameObject ("Tractor").AddComponent<Rigidbody> ();
			GameManager manager = new GameObject ("GameManager").AddComponent<GameManager> ();
			Fill (manager, 10);
			new GameObject ("Hitch").AddComponent<Attachtrolly> ();
			manager.Cultivator.AddComponent<Cultvatorstart> ();
			manager.Cutter.AddComponent<FeedProcessingLvl2> ();
			manager.SprayMachine.AddComponent<SprayStart> ();
			manager.SprayMachinelvl5.AddComponent<SprayLvl5> ();
			manager.Trolly.AddComponent<trolli> ();
			lerp_cam cam = manager.TractorCamera.AddComponent<lerp_cam> ();
			cam.Points = new Transform[6];
			for (int i = 0; i < 6; i++) {
				cam.Points [i] = new GameObject ("Points[" + i + "]").transform;
				cam.Points [i].position = new Vector3 (0, 2 + 2 * i, 5 * i);
			}
			Fill (manager.Levels [3].AddComponent<MarketLevel4> (), 0);
			Fill (manager.Levels [5].AddComponent<Harvesting> (), 12);
			Fill (manager.Levels [6].AddComponent<Rotation> (), 0);
			PickLevel8Completion level8 = manager.Levels [7].AddComponent<PickLevel8Completion> ();
			level8.tractor = manager.Tractor;
			Fill (level8, 0);
			PickLevel9 level9 = manager.Levels [8].AddComponent<PickLevel9> ();
			level9.tractor = manager.Tractor;
			Fill (level9, 0);
		}
		foreach (GameObject o in Engine.scene) {
			if (Hidden.Contains (o.name) || o.name.StartsWith ("Levels[")) {
				o.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Gives each empty GameObject field the scene's object of that name, or a new placeholder,
	/// and each GameObject[] field that many entries named as "Field[i]".
	/// </summary>
	static void Fill (MonoBehaviour script, int entries){
		foreach (FieldInfo field in script.GetType ().GetFields ()) {
			if (field.FieldType == typeof (GameObject) && field.GetValue (script) == null) {
				field.SetValue (script, Placeholder (field.Name));
			} else if (field.FieldType == typeof (GameObject[])) {
				field.SetValue (script, Enumerable.Range (0, entries).Select (i => Placeholder (field.Name + "[" + i + "]")).ToArray ());
			}
		}
	}

	static GameObject Placeholder (string name){
		return Engine.scene.Find (o => o.name == name) ?? new GameObject (name);
	}
}
