// Stand-in for the engine (UnityEngine): objects, components and behaviours. The engine is a host
// program that is not rebuilt; this keeps the scene that the game's scripts work on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		private string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		// A destroyed object equals null and tests false, as in the engine.
		public static implicit operator bool (Object exists)
		{
			return !IsNull (exists);
		}

		public static bool operator == (Object a, Object b)
		{
			if (IsNull (a) || IsNull (b))
				return IsNull (a) && IsNull (b);
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return other is Object && this == (Object)other;
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		private static bool IsNull (Object o)
		{
			return ReferenceEquals (o, null) || o.destroyed;
		}

		public static void Destroy (Object obj)
		{
			Destroy (obj, 0);
		}

		public static void Destroy (Object obj, float t)
		{
			if (!IsNull (obj))
				Host.destroys.Add (new KeyValuePair<Object, float> (obj, Time.time + t));
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keptOnLoad = true;
		}

		public static Object Instantiate (Object original)
		{
			// Only a GameObject can be cloned here, and passing a component throws an
			// InvalidCastException, whereas Unity clones the component's object and returns the
			// copy of that component.
			GameObject copy = Clone ((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.Awaken ();
			return copy;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate (original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Builds the original's objects again in the scene; each component starts from its class's
		// defaults, as the prefabs hold no field values.
		private static GameObject Clone (GameObject original, Transform parent)
		{
			GameObject copy = new GameObject (original.name, false);
			copy.tag = original.tag;
			copy.active = original.active;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components)
				if (!(c is Transform))
					copy.Attach (c.GetType (), false);
			foreach (Transform child in original.transform.children)
				Clone (child.gameObject, copy.transform);
			return copy;
		}

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject go in Host.Live ())
				if (go.activeInHierarchy && go.GetComponent (type))
					return go.GetComponent (type);
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool asset;
		internal bool keptOnLoad;
		public string tag = "Untagged";
		public bool active = true;

		public GameObject (string name) : this (name, false)
		{
		}

		// An asset (a prefab loaded from Resources) is not part of the scene.
		internal GameObject (string name, bool asset)
		{
			this.name = name;
			this.asset = asset;
			Attach (typeof (Transform), false);
			if (!asset)
				Host.objects.Add (this);
		}

		public Transform transform
		{
			get { return (Transform)components [0]; }
		}

		internal bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer
		{
			get { return (Renderer)GetComponent (typeof (Renderer)); }
		}

		public Animation animation
		{
			get { return (Animation)GetComponent (typeof (Animation)); }
		}

		public Component AddComponent (string className)
		{
			Type type = Host.ComponentType (className);
			if (type == null)
			{
				Debug.LogWarning ("AddComponent: no script named " + className);
				return null;
			}
			return AddComponent (type);
		}

		public Component AddComponent (Type componentType)
		{
			return Attach (componentType, !asset);
		}

		internal Component Attach (Type type, bool awake)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (awake)
				Host.Call (c, "Awake");
			return c;
		}

		// Awake runs on an instantiated copy once all its objects stand.
		internal void Awaken ()
		{
			foreach (Component c in components.ToArray ())
				Host.Call (c, "Awake");
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.Awaken ();
		}

		public Component GetComponent (string type)
		{
			if (Host.ComponentType (type) == null)
				Debug.LogWarning ("GetComponent: no script named " + type);
			return components.Find (c => !c.destroyed && c.GetType ().Name == type);
		}

		public Component GetComponent (Type type)
		{
			return components.Find (c => !c.destroyed && type.IsInstanceOfType (c));
		}

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			SendMessage (methodName, null, options);
		}

		public void SendMessage (string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray ())
				received |= Host.Call (c, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find (string name)
		{
			foreach (GameObject go in Host.Live ())
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			List<GameObject> found = new List<GameObject> ();
			foreach (GameObject go in Host.Live ())
				if (go.tag == tag && go.activeInHierarchy)
					found.Add (go);
			return found.ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Renderer renderer
		{
			get { return gameObject.renderer; }
		}

		public Collider collider
		{
			get { return (Collider)GetComponent (typeof (Collider)); }
		}

		public Animation animation
		{
			get { return gameObject.animation; }
		}

		public NetworkView networkView
		{
			get { return (NetworkView)GetComponent (typeof (NetworkView)); }
		}

		public Component GetComponent (string type)
		{
			return gameObject.GetComponent (type);
		}

		public Component GetComponent (Type type)
		{
			return gameObject.GetComponent (type);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine co = new Coroutine (this, routine);
			Host.coroutines.Add (co);
			co.Step ();
			return co;
		}

		public Coroutine StartCoroutine_Auto (IEnumerator routine)
		{
			return StartCoroutine (routine);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	// A running coroutine: resumes in the frame after a yield of null, or once the scaled time of a
	// WaitForSeconds has passed.
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		private readonly IEnumerator routine;
		private int resumeFrame;
		private float resumeTime;
		internal bool done;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal bool Due
		{
			get { return Time.frameCount >= resumeFrame && Time.time >= resumeTime; }
		}

		internal void Step ()
		{
			try
			{
				done = !routine.MoveNext ();
			}
			catch (Exception e)
			{
				Debug.LogError (e.ToString ());
				done = true;
			}
			resumeFrame = Time.frameCount + 1;
			// Only WaitForSeconds delays past the next frame; a yielded Coroutine is not waited
			// for here, whereas in Unity the outer coroutine resumes only once the yielded one has
			// finished.
			WaitForSeconds wait = done ? null : routine.Current as WaitForSeconds;
			resumeTime = wait == null ? 0 : Time.time + wait.seconds;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		private Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Setting the parent keeps the world position, rotation and scale, as the engine does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				Vector3 worldScale = lossyScale;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = worldPosition;
				rotation = worldRotation;
				localScale = value == null ? worldScale : Vector3.Divide (worldScale, value.lossyScale);
			}
		}

		internal Vector3 lossyScale
		{
			get { return parent == null ? localScale : Vector3.Scale (parent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale (parent.lossyScale, localPosition); }
			set { localPosition = parent == null ? value : Vector3.Divide (Quaternion.Inverse (parent.rotation) * (value - parent.position), parent.lossyScale); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value.x, value.y, value.z); }
		}

		public Vector3 forward
		{
			get { return rotation * new Vector3 (0, 0, 1); }
		}

		public Vector3 right
		{
			get { return rotation * new Vector3 (1, 0, 0); }
		}

		public Transform Find (string name)
		{
			// Only direct children match, by their whole name; Unity's Transform.Find also follows
			// slash-separated paths to deeper descendants.
			return children.Find (c => c.name == name);
		}

		public void LookAt (Transform target)
		{
			rotation = Quaternion.LookRotation (target.position - position, Vector3.up);
		}

		// About the world's axes, the only space that the scripts turn in.
		public void Rotate (Vector3 eulerAngles, Space relativeTo)
		{
			// The relativeTo argument is ignored, so Space.Self also turns about the world's axes
			// here; in Unity, Space.Self multiplies on the right and turns about the object's own
			// axes.
			rotation = Quaternion.Euler (eulerAngles.x, eulerAngles.y, eulerAngles.z) * rotation;
		}
	}
}
