// Stand-in for the engine (UnityEngine): time, devices, settings, level loading, resources and the
// built-in components and assets that the game's scripts use. Devices read what the host sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode { Space, Menu }
	public enum Space { World }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum ScaleMode { StretchToFill, ScaleToFit }
	public enum RenderTextureFormat { ARGB32, Depth }

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		internal static int frameCount;
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static readonly HashSet<string> buttons = new HashSet<string> ();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();

		public static float GetAxis (string axisName)
		{
			float value;
			return axes.TryGetValue (axisName, out value) ? value : 0;
		}

		public static bool GetButton (string buttonName)
		{
			return buttons.Contains (buttonName);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return keysDown.Contains (key);
		}

		public static bool anyKey
		{
			get { return keys.Count > 0 || buttons.Count > 0; }
		}

		public static bool anyKeyDown
		{
			get { return keysDown.Count > 0; }
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed at 800 by 480 unless the host sets them, whereas Unity reports the real
		/// screen size.
		/// </summary>
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 480;
		public static int sleepTimeout;
	}

	public static class SystemInfo
	{
		internal static bool depthTextures = true;

		public static bool SupportsRenderTextureFormat (RenderTextureFormat format)
		{
			// In this stub only the depth format follows a flag the host sets, and every other
			// format is reported as supported, whereas Unity asks the graphics hardware.
			return format != RenderTextureFormat.Depth || depthTextures;
		}
	}

	public static class QualitySettings
	{
		public static int masterTextureLimit;
		public static int pixelLightCount;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static bool runInBackground;
		public static string loadedLevelName { get; internal set; }
		internal static string levelToLoad;

		// The level is loaded at the end of the frame.
		public static void LoadLevel (string name)
		{
			levelToLoad = name;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Host.Write (Convert.ToString (message));
		}

		public static void LogWarning (object message)
		{
			Host.Write ("Warning: " + message);
		}

		public static void LogError (object message)
		{
			Host.Write ("Error: " + message);
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key)
		{
			object value;
			return values.TryGetValue (key, out value) && value is int ? (int)value : 0;
		}

		public static string GetString (string key)
		{
			object value;
			return values.TryGetValue (key, out value) && value is string ? (string)value : "";
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void SetString (string key, string value)
		{
			values [key] = value;
		}
	}

	// Reads src/Resources/name.* (copied beside the program); the extension gives the type.
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object> ();

		public static Object Load (string path)
		{
			Object asset;
			if (!loaded.TryGetValue (path, out asset))
				loaded [path] = asset = Read (path);
			return asset;
		}

		public static Object Load (string path, Type systemTypeInstance)
		{
			Object asset = Load (path);
			return systemTypeInstance.IsInstanceOfType (asset) ? asset : null;
		}

		public static void UnloadUnusedAssets ()
		{
			loaded.Clear ();
		}

		private static Object Read (string path)
		{
			string[] files = Directory.GetFiles (Path.Combine (AppContext.BaseDirectory, "Resources"), path + ".*");
			if (files.Length == 0)
				return null;
			string file = files [0];
			Object asset;
			switch (Path.GetExtension (file))
			{
			case ".prefab":
				return ReadPrefab (file);
			case ".png":
				asset = new Texture2D ();
				break;
			case ".guiskin":
				asset = new GUISkin ();
				break;
			case ".ttf":
				asset = new Font ();
				break;
			case ".mat":
				asset = new Material (path);
				break;
			case ".wav":
				asset = new AudioClip (ReadLength (file));
				break;
			default:
				return null;
			}
			asset.name = path;
			return asset;
		}

		// One object a line, the root first: "Root/Child: Component Component".
		private static GameObject ReadPrefab (string file)
		{
			Dictionary<string, GameObject> objects = new Dictionary<string, GameObject> ();
			GameObject root = null;
			foreach (string line in File.ReadAllLines (file))
			{
				string[] parts = line.Split (':');
				string path = parts [0].Trim ();
				int slash = path.LastIndexOf ('/');
				GameObject go = new GameObject (path.Substring (slash + 1), true);
				if (slash >= 0)
					go.transform.parent = objects [path.Substring (0, slash)].transform;
				foreach (string component in parts [1].Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
					go.AddComponent (component);
				objects [path] = go;
				root = root ?? go;
			}
			return root;
		}

		// A PCM wave: data bytes over bytes a second.
		private static float ReadLength (string file)
		{
			byte[] wave = File.ReadAllBytes (file);
			int bytesPerSecond = BitConverter.ToInt32 (wave, 28);
			return BitConverter.ToInt32 (wave, 40) / (float)bytesPerSecond;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class GUISkin : Object
	{
	}

	public class Font : Object
	{
	}

	public class AudioClip : Object
	{
		public readonly float length;

		internal AudioClip (float length)
		{
			this.length = length;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;

		/// <summary>
		/// This stub takes the string as the material's name, whereas Unity's constructor of this
		/// form takes shader source.
		/// </summary>
		public Material (string name)
		{
			this.name = name;
		}

		public Material (Material source)
		{
			name = source.name;
			color = source.color;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				// Unity returns the first enabled camera tagged MainCamera, but this stub does not
				// check whether the camera is enabled.
				foreach (GameObject go in GameObject.FindGameObjectsWithTag ("MainCamera"))
					if (go.GetComponent (typeof (Camera)))
						return (Camera)go.GetComponent (typeof (Camera));
				return null;
			}
		}
	}

	// The first read of materials gives this renderer its own copies, named "... (Instance)".
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = { new Material ("Default-Material") };
		private bool instanced;

		public Material[] materials
		{
			get
			{
				if (!instanced)
				{
					sharedMaterials = Array.ConvertAll (sharedMaterials, m => new Material (m) { name = m.name + " (Instance)" });
					instanced = true;
				}
				return sharedMaterials;
			}
		}

		public Material material
		{
			get { return materials [0]; }
			set { materials [0] = value; }
		}
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
	}

	public class GUITexture : Behaviour
	{
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minEmission;
		public float maxEmission;
	}

	public class EllipsoidParticleEmitter : ParticleEmitter
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float spread;
		public float dopplerLevel = 1;
		public float minDistance = 1;
		public float maxDistance = 500;
		public float volume = 1;
		public bool loop;

		public void Play ()
		{
			// No sound is played here. The stub only records the clip's name for the host, and
			// records null when no clip is set, whereas Unity plays nothing for a missing clip.
			Host.sounds.Add (clip == null ? null : clip.name);
		}
	}

	public class AnimationState
	{
		public float length;
		public float speed = 1;
		internal float time;
	}

	// Plays its states from the start; it is playing until each has run its length at its speed.
	public class Animation : Behaviour, IEnumerable
	{
		public readonly List<AnimationState> states = new List<AnimationState> ();
		internal bool playing;

		public bool isPlaying
		{
			get { return playing && states.Exists (s => s.time < s.length); }
		}

		public void Play ()
		{
			states.ForEach (s => s.time = 0);
			playing = true;
		}

		public void Stop ()
		{
			playing = false;
		}

		public IEnumerator GetEnumerator ()
		{
			return states.GetEnumerator ();
		}
	}
}
