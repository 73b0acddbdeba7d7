// Stand-in for the Unity engine, which no registry serves and which is not rebuilt here: only the
// members that the game's scripts call, and a frame loop (Engine) that a host drives in place of the
// engine's player. Nothing is drawn and no sound is played; audio prints which clip plays.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>Copies a GameObject with its components; the copy starts like a new object.</summary>
		public static Object Instantiate(Object original)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = source.transform.position;
			copy.transform.eulerAngles = source.transform.eulerAngles;
			foreach (Component component in source.components)
				if (!(component is Transform)) copy.Attach((Component)component.MemberwiseClone());
			copy.SetActive(source.activeSelf);
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			return copy;
		}

		/// <summary>Takes the object out of the scene after t seconds of game time.</summary>
		public static void Destroy(Object obj, float t) => Engine.destroys.Add(((GameObject)obj, Time.time + t));
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => GetComponent<Renderer>();
		public Camera camera => GetComponent<Camera>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the named method after that many seconds of game time.</summary>
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

		/// <summary>Runs the routine to its first yield now, then one step a frame.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) Engine.coroutines.Add((this, routine));
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());
		public T GetComponent<T>() where T : Component => (T)components.Find(component => component is T);

		/// <summary>Calls the named method, public or private, on each component that has it.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray()) Engine.Call(component, methodName, value);
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			component.awoken = component.started = false;
			components.Add(component);
			return component;
		}
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Vector3 eulerAngles { get; set; }
		public Transform parent { get; set; }
	}

	/// <summary>
	/// The engine's player loop. Each frame calls Awake and Start once on each enabled behaviour of
	/// each active object before its first Update, then Update, due Invokes, coroutine steps,
	/// LateUpdate and due Destroys.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		internal static readonly List<(GameObject target, float due)> destroys = new List<(GameObject, float)>();

		public static void Unload()
		{
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroys.Clear();
		}

		/// <summary>One frame of the given real seconds; game time advances by them times Time.timeScale.</summary>
		public static void Frame(float seconds)
		{
			Time.realtimeSinceStartup += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Phase("Awake", behaviour => !behaviour.awoken && (behaviour.awoken = true));
			Phase("Start", behaviour => !behaviour.started && (behaviour.started = true));
			Phase("Update", behaviour => behaviour.started);
			foreach (var invoke in invokes.FindAll(invoke => invoke.due <= Time.time))
			{
				invokes.Remove(invoke);
				Call(invoke.owner, invoke.method);
			}
			// A coroutine ends with its routine, or when its object is no longer active.
			foreach (var coroutine in coroutines.ToArray())
				if (!coroutine.owner.gameObject.activeInHierarchy || !coroutine.routine.MoveNext()) coroutines.Remove(coroutine);
			Phase("LateUpdate", behaviour => behaviour.started);
			foreach (var destroy in destroys.FindAll(destroy => destroy.due <= Time.time))
			{
				destroys.Remove(destroy);
				objects.Remove(destroy.target);
			}
		}

		static void Phase(string method, Func<MonoBehaviour, bool> due)
		{
			// By index, so that an object made during the phase takes its part in it too.
			for (int i = 0; i < objects.Count; i++)
				foreach (Component component in objects[i].components.ToArray())
					if (component is MonoBehaviour behaviour && behaviour.enabled && objects[i].activeInHierarchy && due(behaviour)) Call(behaviour, method);
		}

		internal static void Call(Component component, string method, object value = null)
		{
			for (Type type = component.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo found = type.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (found == null) continue;
				found.Invoke(component, BindingFlags.DoNotWrapExceptions, null, found.GetParameters().Length == 0 ? null : new[] { value }, null);
				return;
			}
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString() => "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public static bool operator ==(Rect a, Rect b) => a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height;
		public static bool operator !=(Rect a, Rect b) => !(a == b);
		public override bool Equals(object other) => other is Rect rect && rect == this;
		public override int GetHashCode() => (x, y, width, height).GetHashCode();
		public override string ToString() => "(x:" + x + ", y:" + y + ", width:" + width + ", height:" + height + ")";
	}

	public class Material
	{
		public Color color { get; set; }
	}

	public class Renderer : Component
	{
		public Material material { get; set; } = new Material();
	}

	public class Collider : Component { }

	public class Camera : Behaviour
	{
		public float depth { get; set; }
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public float orthographicSize { get; set; } = 5;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main => Engine.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();

		/// <summary>A plain orthographic projection, down the z axis, onto the whole screen.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float pixels = Screen.height / (2 * orthographicSize);
			Vector3 centre = transform.position;
			return new Vector3(Screen.width / 2f + (position.x - centre.x) * pixels, Screen.height / 2f + (position.y - centre.y) * pixels, position.z - centre.z);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>There is no sound device: prints which clip plays.</summary>
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("AudioSource plays " + clip.name);
	}

	public static class Screen
	{
		public static int width { get; private set; } = 800;
		public static int height { get; private set; } = 480;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Time
	{
		public static float timeScale { get; set; } = 1;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		/// <summary>Advanced by the frame loop, not read from the wall clock, so runs repeat.</summary>
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Application
	{
		/// <summary>The level that the host loads next, once the frame ends.</summary>
		public static int? nextLevel { get; set; }
		public static void LoadLevel(int index) => nextLevel = index;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random(0);
		public static int Range(int min, int max) => generator.Next(min, max);
	}

	public static class Social
	{
		public static SocialPlatforms.ISocialPlatform Active { get; set; }
		public static SocialPlatforms.ILocalUser localUser => Active.localUser;
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
	}

	public sealed class ExecuteInEditMode : Attribute { }

	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}
}
