// Stand-in for the Unity engine: only what the game's scripts call. Message methods are called by name in
// Unity's order. Time.Play, for the host, plays frames of simulated time, each running what has come due.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// This is only a null check, unlike Unity, where a destroyed object also counts as false.
		/// </summary>
		public static implicit operator bool(Object o)
		{
			return o is not null;
		}

		/// <summary>
		/// Makes a bare object named with (Clone), unlike Unity, which copies the original's
		/// components and transform.
		/// </summary>
		public static GameObject Instantiate(GameObject original)
		{
			return new GameObject(original.name + "(Clone)");
		}
	}

	public class Transform
	{
		public Vector3 position;
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new();
		List<MonoBehaviour> components = new();
		public Transform transform = new();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
		}

		public static GameObject Find(string name)
		{
			return scene.Find(o => o.name == name);
		}

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			// An object that is inactive here never gets Awake later, unlike Unity, which runs
			// Awake on first activation.
			if (activeSelf)
			{
				component.Call("Awake", null);
				component.Call("OnEnable", null);
			}
			Time.Run(component.Later("Start", 0), component);
			return component;
		}

		public void SetActive(bool value)
		{
			if (activeSelf != value)
			{
				activeSelf = value;
				SendMessage(value ? "OnEnable" : "OnDisable", null);
			}
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour component in components.ToArray())
				component.Call(methodName, value);
		}
	}

	public class MonoBehaviour : Object
	{
		public GameObject gameObject;

		public void Invoke(string methodName, float time)
		{
			Time.Run(Later(methodName, time), null);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Time.Run(routine, this);
		}

		internal IEnumerator Later(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Call(methodName, null);
		}

		internal void Call(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	class Routine
	{
		public IEnumerator steps;
		public MonoBehaviour owner;
		public float due;
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float time;
		/// <summary>
		/// This is a fixed frame length, unlike Unity, where deltaTime varies from frame to frame.
		/// </summary>
		public const float deltaTime = 0.02f;
		internal static List<Routine> routines = new();

		public static void Play(float seconds)
		{
			for (int frame = (int)Math.Round(seconds / deltaTime); frame > 0; frame--)
			{
				time += deltaTime;
				// Routines of a deactivated owner wait and resume when it is reactivated, whereas
				// Unity stops a deactivated object's coroutines.
				foreach (Routine routine in routines.ToArray())
					if (routine.due <= time && (routine.owner == null || routine.owner.gameObject.activeSelf))
						Step(routine);
			}
		}

		// A routine runs only while its owner is active; Invoke calls have none.
		internal static void Run(IEnumerator steps, MonoBehaviour owner)
		{
			Routine routine = new Routine { steps = steps, owner = owner };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			if (!routine.steps.MoveNext())
				routines.Remove(routine);
			else
				routine.due = time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 zero = new Vector3(0, 0, 0), one = new Vector3(1, 1, 1);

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
	}

	public static class Mathf
	{
		public static int Clamp(int value, int min, int max)
		{
			return Math.Min(Math.Max(value, min), max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new();

		public static int GetInt(string key, int defaultValue)
		{
			return values.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public class AudioClip : Object
	{
	}

	// Plays nothing: it reports each play or stop to the log.
	public class AudioSource : Object
	{
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Debug.Log(name + " plays " + clip.name + " at volume " + volumeScale);
		}

		public void Stop()
		{
			Debug.Log(name + " stops");
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Object
	{
		public string text;
	}

	public class Image : Object
	{
		public float fillAmount;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Unloads the current scene: disables its objects and drops their pending calls.
		public static void LoadScene(string sceneName)
		{
			foreach (GameObject o in GameObject.scene)
				o.SetActive(false);
			GameObject.scene.Clear();
			Time.routines.Clear();
			Debug.Log("scene " + sceneName + " loaded");
		}
	}
}
