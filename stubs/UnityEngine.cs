// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement, UnityEngine.Audio) and
// TextMesh Pro (TMPro), which cannot run here. It holds only the members the scripts use. Nothing is drawn, played or
// animated; the host (example/) builds the scene and sends the scene messages as Unity sends them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_Name;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		// As in Unity, an object reference tests as true while the object exists.
		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null);
		}

		// Components of type T on the active GameObjects of the loaded scene.
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject gameObject in GameObject.s_SceneObjects)
			{
				if (gameObject.activeSelf)
				{
					found.AddRange(gameObject.GetComponents<T>());
				}
			}
			return found.ToArray();
		}

		// The host builds one scene a run, so nothing has to outlive a scene load.
		public static void DontDestroyOnLoad(Object target)
		{
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> s_SceneObjects = new List<GameObject>();

		List<Component> m_Components = new List<Component>();
		bool m_bActive = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			s_SceneObjects.Add(this);
		}

		public bool activeSelf
		{
			get { return m_bActive; }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			m_Components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			List<T> found = GetComponents<T>();
			return found.Count > 0 ? found[0] : null;
		}

		internal List<T> GetComponents<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (Component component in m_Components)
			{
				if (component is T match)
				{
					found.Add(match);
				}
			}
			return found;
		}

		// OnEnable and OnDisable are sent only when the flag changes.
		public void SetActive(bool bActive)
		{
			if (bActive != m_bActive)
			{
				m_bActive = bActive;
				SendMessage(bActive ? "OnEnable" : "OnDisable");
			}
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, false);
		}

		internal void SendMessage(string methodName, bool bEnabledOnly)
		{
			foreach (Component component in m_Components.ToArray())
			{
				Behaviour behaviour = component as Behaviour;
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
				if (method != null && !(bEnabledOnly && behaviour != null && !behaviour.enabled))
				{
					method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		// Draws nothing; the camera's enabled scripts get OnPostRender as after a real render.
		public void Render()
		{
			gameObject.SendMessage("OnPostRender", true);
		}
	}

	public class Animator : Behaviour
	{
		// No animation plays here, so no state is ever blending into another.
		public bool IsInTransition(int layerIndex)
		{
			return false;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool mute = false;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Texture2D : Object
	{
		public int width;
		public int height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Resolution
	{
		public int width;
		public int height;
	}

	// Set by the host.
	public static class Screen
	{
		public static Resolution currentResolution;
	}

	// Set by the host for each frame.
	public static class Time
	{
		public static float deltaTime = 0.0f;
	}

	public static class Mathf
	{
		public static int FloorToInt(float f)
		{
			return (int)Math.Floor(f);
		}
	}

	public static class Random
	{
		static System.Random s_Random = new System.Random();

		// From min up to but not including max; min when the range is empty.
		public static int Range(int min, int max)
		{
			return max > min ? s_Random.Next(min, max) : min;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			Console.WriteLine("Open URL: " + url);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> s_Ints = new Dictionary<string, int>();

		public static void SetInt(string key, int value)
		{
			s_Ints[key] = value;
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return s_Ints.TryGetValue(key, out value) ? value : defaultValue;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		static HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();

		// The host presses a key for the coming frame.
		public static void PressKey(KeyCode key)
		{
			s_KeysDown.Add(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return s_KeysDown.Contains(key);
		}

		public static void ResetInputAxes()
		{
			s_KeysDown.Clear();
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class CanvasScaler : Behaviour
	{
		public Vector2 referenceResolution;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Unity replaces the loaded scene: every object of it is told OnDestroy and goes. The host builds the next one.
		public static void LoadScene(string sceneName)
		{
			Debug.Log("Load scene: " + sceneName);
			foreach (GameObject gameObject in GameObject.s_SceneObjects.ToArray())
			{
				gameObject.SendMessage("OnDestroy");
			}
			GameObject.s_SceneObjects.Clear();
		}
	}
}

namespace UnityEngine.Audio
{
}

namespace TMPro
{
	public class TextMeshProUGUI : UnityEngine.Behaviour
	{
		public string text = string.Empty;
	}
}
