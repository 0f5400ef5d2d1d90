// Stand-in for the engine's player (UnityEngine's host program): runs frames, builds each level
// with the builder that the start registers for it, feeds input, aims clicks and typing, and reads
// back what the game draws, plays and sends. Engine state is static; Reset clears it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>> ();
		internal static readonly List<SentRpc> rpcs = new List<SentRpc> ();
		internal static readonly List<string> sounds = new List<string> ();
		private static readonly List<string> log = new List<string> ();
		private static readonly Dictionary<string, Action> levels = new Dictionary<string, Action> ();
		private static readonly Dictionary<string, Type> types = new Dictionary<string, Type> ();
		private static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo> ();
		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static Host ()
		{
			Reset ();
		}

		public static IList<string> Log { get { return log; } }
		public static IList<Drawn> Controls { get { return GUI.drawn; } }
		public static IList<SentRpc> Rpcs { get { return rpcs; } }
		public static IList<string> Sounds { get { return sounds; } }
		public static string ConnectedTo { get { return Network.connectedTo; } }

		public static void RegisterLevel (string name, Action build)
		{
			levels [name] = build;
		}

		public static void SetScreen (int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		public static void SetDepthTextures (bool supported)
		{
			SystemInfo.depthTextures = supported;
		}

		public static void SetAxis (string axisName, float value)
		{
			Input.axes [axisName] = value;
		}

		public static void SetButton (string buttonName, bool held)
		{
			if (held)
				Input.buttons.Add (buttonName);
			else
				Input.buttons.Remove (buttonName);
		}

		// The key is held from now on and is down in the next frame only.
		public static void PressKey (KeyCode key)
		{
			Input.keys.Add (key);
			Input.keysDown.Add (key);
		}

		public static void ReleaseKey (KeyCode key)
		{
			Input.keys.Remove (key);
		}

		public static void Click (string text)
		{
			GUI.clickText = text;
		}

		public static void Click (Vector2 point)
		{
			GUI.clickPoint = point;
		}

		// Typing into the text field that now shows the given text.
		public static void Type (string fieldText, string text)
		{
			GUI.typeInto = fieldText;
			GUI.typed = text;
		}

		// Calls the RPC method on the scripts of the view's object, as a remote peer's call would.
		public static void Deliver (NetworkView view, string name, params object[] args)
		{
			foreach (Component c in view.gameObject.components.ToArray ())
			{
				MethodInfo method = c.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// Any method with the right name and argument count is called, whether or not it
				// carries the RPC attribute, whereas Unity's legacy networking only calls
				// RPC-marked methods.
				if (method != null && method.GetParameters ().Length == args.Length)
					Guard (c, method, args);
			}
		}

		public static void Run (int frames = 1)
		{
			for (int i = 0; i < frames; i++)
				Frame ();
		}

		private static void Frame ()
		{
			Time.frameCount++;
			// Each frame lasts a fixed sixtieth of a second of scaled time here, whereas Unity's
			// deltaTime is the measured frame time; at timeScale 0.5 each frame adds 0.5/60 to
			// time.
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			// FixedUpdate runs exactly once per frame here, unlike Unity, which runs it on its own
			// fixed timestep, zero or several times within one frame.
			Phase ("FixedUpdate");
			Phase ("Update");
			// A coroutine whose object is inactive is only skipped here and resumes once the
			// object is active again; Unity stops such coroutines when their object is
			// deactivated.
			foreach (Coroutine co in coroutines.ToArray ())
				if (!co.done && co.owner && co.owner.gameObject.activeInHierarchy && co.Due)
					co.Step ();
			coroutines.RemoveAll (co => co.done || !co.owner);
			foreach (Animation animation in Live ().Select (go => go.animation).Where (a => a && a.playing))
				animation.states.ForEach (s => s.time += Time.deltaTime * s.speed);
			GUI.drawn.Clear ();
			// OnGUI is called once per frame here, while Unity calls it several times per frame,
			// once for each layout, repaint and input event.
			Phase ("OnGUI");
			GUI.clickPoint = null;
			GUI.clickText = null;
			GUI.typed = null;
			foreach (KeyValuePair<Object, float> d in destroys.ToArray ())
				if (d.Value <= Time.time)
				{
					destroys.Remove (d);
					Remove (d.Key);
				}
			if (Application.levelToLoad != null)
				LoadLevel ();
			Input.keysDown.Clear ();
		}

		// Start runs before a behaviour's first callback, so each phase starts what is new first.
		private static void Phase (string callback)
		{
			bool started;
			do
			{
				started = false;
				foreach (MonoBehaviour b in Behaviours ().Where (b => !b.started))
				{
					b.started = started = true;
					MethodInfo start = Method (b.GetType (), "Start");
					IEnumerator routine = start == null ? null : Guard (b, start, null) as IEnumerator;
					if (routine != null)
						b.StartCoroutine (routine);
				}
			} while (started);
			foreach (MonoBehaviour b in Behaviours ().Where (b => b.started))
			{
				if (callback == "OnGUI")
				{
					GUI.matrix = new Matrix4x4 ();
					GUI.skin = null;
					GUI.color = GUI.backgroundColor = Color.white;
				}
				Call (b, callback);
			}
		}

		private static MonoBehaviour[] Behaviours ()
		{
			return Live ().Where (go => go.activeInHierarchy).SelectMany (go => go.components.ToArray ()).OfType<MonoBehaviour> ().Where (b => b.enabled && !b.destroyed).ToArray ();
		}

		internal static GameObject[] Live ()
		{
			return objects.ToArray ();
		}

		private static void LoadLevel ()
		{
			string level = Application.levelToLoad;
			Application.levelToLoad = null;
			foreach (GameObject go in Live ())
				if (!go.destroyed && go.transform.parent == null && !go.keptOnLoad)
					Remove (go);
			Application.loadedLevelName = level;
			Time.timeSinceLevelLoad = 0;
			Action build;
			if (levels.TryGetValue (level, out build))
				build ();
		}

		private static void Remove (Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				go.transform.parent = null;
				foreach (Transform child in go.transform.children.ToArray ())
					Remove (child.gameObject);
				foreach (Component c in go.components.ToArray ())
					Remove (c);
				objects.Remove (go);
			}
			else
			{
				Call ((Component)obj, "OnDestroy");
				((Component)obj).gameObject.components.Remove ((Component)obj);
			}
			obj.destroyed = true;
		}

		// Callbacks and messages are found by name, public or not, once a class; a script's
		// exception is logged.
		internal static bool Call (Component c, string name, object value = null)
		{
			MethodInfo method = Method (c.GetType (), name);
			if (method != null)
				Guard (c, method, method.GetParameters ().Length == 0 ? null : new[] { value });
			return method != null;
		}

		private static MethodInfo Method (Type type, string name)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string> (type, name);
			MethodInfo found;
			if (!methods.TryGetValue (key, out found))
			{
				for (Type t = type; found == null && t != typeof (Component); t = t.BaseType)
					found = t.GetMethods (Members).FirstOrDefault (m => m.Name == name && m.GetParameters ().Length <= 1);
				methods [key] = found;
			}
			return found;
		}

		private static object Guard (Component c, MethodInfo method, object[] args)
		{
			try
			{
				return method.Invoke (c, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError (e.InnerException.ToString ());
				return null;
			}
		}

		internal static void Broadcast (string message)
		{
			foreach (GameObject go in Live ())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray ())
						Call (c, message);
		}

		// A script class by its simple name, from the loaded assemblies.
		internal static Type ComponentType (string name)
		{
			Type type;
			if (!types.TryGetValue (name, out type))
			{
				type = AppDomain.CurrentDomain.GetAssemblies ().SelectMany (a => a.GetTypes ()).FirstOrDefault (t => t.Name == name && typeof (Component).IsAssignableFrom (t));
				if (type != null)
					types [name] = type;
			}
			return type;
		}

		internal static void Write (string message)
		{
			log.Add (message);
			Console.WriteLine (message);
		}

		public static void Reset ()
		{
			foreach (GameObject go in Live ())
				if (!go.destroyed && go.transform.parent == null)
					Remove (go);
			objects.Clear ();
			coroutines.Clear ();
			destroys.Clear ();
			rpcs.Clear ();
			sounds.Clear ();
			log.Clear ();
			levels.Clear ();
			Time.timeScale = 1;
			Time.time = Time.timeSinceLevelLoad = Time.deltaTime = 0;
			Time.frameCount = 0;
			Input.axes.Clear ();
			Input.buttons.Clear ();
			Input.keys.Clear ();
			Input.keysDown.Clear ();
			SetScreen (800, 480);
			SystemInfo.depthTextures = true;
			PlayerPrefs.values.Clear ();
			Resources.loaded.Clear ();
			GUI.drawn.Clear ();
			GUI.clickPoint = null;
			GUI.clickText = GUI.typed = null;
			Network.Reset ();
			Application.levelToLoad = Application.loadedLevelName = null;
			AudioListener.volume = 1;
			QualitySettings.masterTextureLimit = QualitySettings.pixelLightCount = 0;
		}
	}
}
