// A plain stand-in for the Unity engine, so that the game's scripts build and run on a machine
// without Unity. It holds only the members that the scripts, example/ and the tests call: scenes
// of named objects with components, messages sent by name, Invoke, game time and saved ints. It
// has no physics, rendering, audio or input; the host (example/) builds the scenes and stands in
// for the player.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// A destroyed GameObject leaves the scene, and with it its pending Invokes.
		/// </summary>
		public static void Destroy (Object obj){
			Engine.scene.Remove (obj as GameObject);
		}
	}

	public class GameObject : Object {
		public string tag;
		public Transform transform;
		public bool activeSelf { get; private set; }
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name){
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public void SetActive (bool value){
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> (){
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return default (T);
		}

		public static GameObject Find (string name){
			return Engine.scene.Find (o => o.activeSelf && o.name == name);
		}

		/// <summary>
		/// Calls the method, public or not, on each MonoBehaviour of this object that has one;
		/// value is passed where the method takes an argument.
		/// </summary>
		public void SendMessage (string methodName, object value = null){
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToArray ()) {
				Engine.Call (behaviour, methodName, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> (){
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		public Vector3 position, eulerAngles;
		readonly List<Transform> children = new List<Transform> ();

		public void Translate (Vector3 translation){
			position = position + translation;
		}

		public void Translate (float x, float y, float z){
			Translate (new Vector3 (x, y, z));
		}

		public void Rotate (Vector3 eulers){
			eulerAngles = eulerAngles + eulers;
		}

		public Transform GetChild (int index){
			return children [index];
		}

		public void SetParent (Transform parent){
			parent.children.Add (this);
		}
	}

	public class MonoBehaviour : Component {

		/// <summary>
		/// The engine's log: standard error.
		/// </summary>
		public static void print (object message){
			Console.Error.WriteLine (message);
		}

		/// <summary>
		/// Calls the method on this behaviour once time seconds of game time have passed.
		/// </summary>
		public void Invoke (string methodName, float time){
			Engine.pending.Add ((this, methodName, Time.time + time));
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collider : Component {
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b){
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b){
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d){
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t){
			return a + (b - a) * Math.Clamp (t, 0f, 1f);
		}

		public override string ToString (){
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public static class Time {
		public static float timeScale = 1, deltaTime, time;
	}

	public static class Application {
		public static int loadedLevel;
		public static event Action quitting;

		/// <summary>
		/// Drops the loaded scene and its pending Invokes, has the host build the new one, then
		/// sends Awake to each of its objects and then Start to each.
		/// </summary>
		public static void LoadLevel (int index){
			loadedLevel = index;
			Engine.scene = new List<GameObject> ();
			Engine.pending.Clear ();
			Engine.build (index);
			GameObject[] objects = Engine.scene.ToArray ();
			foreach (GameObject o in objects) {
				o.SendMessage ("Awake");
			}
			foreach (GameObject o in objects) {
				o.SendMessage ("Start");
			}
		}

		public static void LoadLevel (string name){
			LoadLevel (Array.IndexOf (Engine.levels, name));
		}

		/// <summary>
		/// No browser here: the address is printed.
		/// </summary>
		public static void OpenURL (string url){
			Console.WriteLine ("OpenURL " + url);
		}

		public static void Quit (){
			if (quitting != null) {
				quitting ();
			}
		}
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key){
			int value;
			ints.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value){
			ints [key] = value;
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	/// <summary>
	/// Not Unity's: the engine's own loop, which the host drives. levels names the scenes in build
	/// order, build makes the objects of scene N, scene holds the loaded scene's objects.
	/// </summary>
	public static class Engine {
		public static string[] levels;
		public static Action<int> build;
		public static List<GameObject> scene = new List<GameObject> ();
		internal static readonly List<(MonoBehaviour behaviour, string method, float due)> pending = new List<(MonoBehaviour, string, float)> ();

		/// <summary>
		/// Frames of 0.02 s: each sends Update to the active objects, then calls the Invokes that
		/// have come due, soonest first. Game time runs at timeScale, so a pause holds Invokes back.
		/// </summary>
		public static void Run (float seconds){
			for (int frame = 0; frame < Math.Round (seconds / 0.02f); frame++) {
				Time.deltaTime = 0.02f * Time.timeScale;
				Time.time += Time.deltaTime;
				foreach (GameObject o in scene.ToArray ()) {
					if (o.activeSelf && scene.Contains (o)) {
						o.SendMessage ("Update");
					}
				}
				while (pending.Any (p => p.due <= Time.time)) {
					var next = pending.Where (p => p.due <= Time.time).OrderBy (p => p.due).First ();
					pending.Remove (next);
					if (scene.Contains (next.behaviour.gameObject)) {
						Call (next.behaviour, next.method, null);
					}
				}
			}
		}

		internal static void Call (MonoBehaviour behaviour, string methodName, object value){
			MethodInfo method = behaviour.GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method != null) {
				object[] arguments = method.GetParameters ().Length == 0 ? null : new object[] { value };
				method.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
		}
	}
}

namespace UnityEngine.UI {

	public class Button : Component {
		public bool interactable;
	}
}
