// Stand-in for the Unity engine (Unity 4 API): only the members that the scripts, the example and the
// tests call, and a small player loop (PlayerLoop) that loads the scene and plays its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		// Destroys a behaviour: it leaves its object, gets OnDisable, and its coroutines end.
		public static void Destroy(Object o)
		{
			MonoBehaviour behaviour = (MonoBehaviour)o;
			behaviour.destroyed = true;
			behaviour.gameObject.components.Remove(behaviour);
			behaviour.Call("OnDisable", null);
		}
	}

	public class GameObject : Object
	{
		public string name;

		public Transform transform = new Transform();

		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			PlayerLoop.next.Add(this);
		}

		public static GameObject Find(string name)
		{
			return PlayerLoop.scene.Find(o => o.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		public AudioSource audio
		{
			get { return (AudioSource)GetComponent(typeof(AudioSource)); }
		}

		public GUITexture guiTexture
		{
			get { return (GUITexture)GetComponent(typeof(GUITexture)); }
		}

		// Calls the method on every behaviour of the object that has it; an error when none has it.
		public void SendMessage(string method, object value = null)
		{
			Debug.Log(name + "." + method);
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
			{
				received |= behaviour.Call(method, value);
			}
			if (!received)
			{
				Debug.Log("Error: SendMessage " + method + " has no receiver!");
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Rigidbody rigidbody
		{
			get { return (Rigidbody)gameObject.GetComponent(typeof(Rigidbody)); }
		}

		public GUIText guiText
		{
			get { return (GUIText)gameObject.GetComponent(typeof(GUIText)); }
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void StartCoroutine_Auto(IEnumerator routine)
		{
			PlayerLoop.Step(new PlayerLoop.Routine { owner = this, routine = routine });
		}

		// Calls a method the way the engine does: by name, with the value when it takes one; one that
		// yields runs as a coroutine.
		internal bool Call(string method, object value)
		{
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (info == null)
			{
				return false;
			}
			IEnumerator routine = info.Invoke(this, info.GetParameters().Length == 0 ? null : new[] { value }) as IEnumerator;
			if (routine != null)
			{
				StartCoroutine_Auto(routine);
			}
			return true;
		}
	}

	public class Transform
	{
		public Vector3 position;
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 Lerp(Vector3 from, Vector3 to, float t)
		{
			return from + (to - from) * Math.Clamp(t, 0, 1);
		}

		public override string ToString()
		{
			return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")";
		}
	}

	public struct Color
	{
		public float a;
	}

	public class Material
	{
		public Color color;
	}

	public class GUIText : Component
	{
		public string text;

		public int fontSize;

		public Material material = new Material();
	}

	// A blank placeholder: the game's art is not here.
	public class Texture2D : Object
	{
	}

	public class GUITexture : Component
	{
		public Texture2D texture;
	}

	// Mass 1, Unity's default: a force changes the velocity by force x step.
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public Vector3 angularVelocity;

		internal Vector3 force;

		internal bool sleeping;

		public void AddForce(Vector3 force)
		{
			this.force += force;
		}

		public void Sleep()
		{
			sleeping = true;
		}

		public void WakeUp()
		{
			sleeping = false;
		}
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Debug.Log(gameObject.name + " plays");
		}

		public void Stop()
		{
			isPlaying = false;
			Debug.Log(gameObject.name + " stops");
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForFixedUpdate
	{
	}

	public static class Time
	{
		public const float deltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width;
	}

	public enum RuntimePlatform
	{
		IPhonePlayer,
		Android
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;

		public static string loadedLevelName;

		// Scenes are not here: the level's name is logged and becomes the loaded level.
		public static void LoadLevel(string name)
		{
			Debug.Log("LoadLevel " + name);
			loadedLevelName = name;
		}
	}

	// Keeps its values in a file beside the program, as a device keeps them between runs.
	public static class PlayerPrefs
	{
		static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		static Dictionary<string, int> values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// The engine's part: Load starts the objects made since the last Load as the scene (the one before
	// goes away); Play runs frames of Time.deltaTime, each with one fixed step.
	public static class PlayerLoop
	{
		internal class Routine
		{
			public MonoBehaviour owner;

			public IEnumerator routine;

			public bool fixedStep;

			public int frame;

			public float until;
		}

		internal static List<GameObject> scene = new List<GameObject>();

		internal static List<GameObject> next = new List<GameObject>();

		static List<Routine> routines = new List<Routine>();

		static int frame;

		public static void Load()
		{
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				Object.Destroy(behaviour);
			}
			scene = next;
			next = new List<GameObject>();
			routines.Clear();
			frame = 0;
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				behaviour.Call("Awake", null);
				behaviour.Call("Main", null);
				behaviour.Call("OnEnable", null);
			}
		}

		public static void Play(float seconds)
		{
			for (int end = frame + (int)Math.Round(seconds / Time.deltaTime); frame < end; )
			{
				foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
				{
					behaviour.started = true;
					behaviour.Call("Start", null);
				}
				frame++;
				Each("FixedUpdate");
				foreach (Rigidbody body in scene.SelectMany(o => o.components).OfType<Rigidbody>().Where(b => !b.sleeping))
				{
					body.velocity += body.force * Time.deltaTime;
					body.transform.position += body.velocity * Time.deltaTime;
					body.force = new Vector3();
				}
				Resume(true);
				Each("Update");
				Resume(false);
				Each("OnGUI");
			}
		}

		// Runs a coroutine on to its next yield, and keeps what it waits for.
		internal static void Step(Routine r)
		{
			routines.Remove(r);
			if (r.owner.destroyed || !r.routine.MoveNext())
			{
				return;
			}
			WaitForSeconds wait = r.routine.Current as WaitForSeconds;
			r.fixedStep = r.routine.Current is WaitForFixedUpdate;
			r.frame = frame;
			r.until = frame * Time.deltaTime + (wait == null ? 0 : wait.seconds);
			routines.Add(r);
		}

		static void Resume(bool fixedStep)
		{
			foreach (Routine r in routines.ToArray())
			{
				if (r.fixedStep == fixedStep && r.frame < frame && frame * Time.deltaTime >= r.until - 0.001f)
				{
					Step(r);
				}
			}
		}

		static MonoBehaviour[] Behaviours()
		{
			return scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				behaviour.Call(method, null);
			}
		}
	}
}
