// Stand-in for the Unity engine, not Unity: objects, components and the frame that the host runs.
// No physics, no rendering: a value set is a value kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		public override string ToString()
		{
			return name;
		}

		public static void Destroy(Object obj)
		{
			if (ReferenceEquals(obj, null))
				return;
			// The object is marked destroyed at once and a GameObject leaves Frame.objects at
			// once, unlike Unity, which destroys at the end of the frame; a destroyed component
			// stays in its GameObject's list here.
			obj.destroyed = true;
			Frame.objects.Remove(obj as GameObject);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only the name is copied, with no components, unlike Unity, which clones the whole
			// object.
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static Object FindObjectOfType(Type type)
		{
			return Frame.objects.Where(go => go.activeSelf).SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool kept;
		internal List<Component> components = new List<Component>();
		static readonly Type[] blankAssets = { typeof(GUISkin), typeof(GUIStyle), typeof(Texture), typeof(AudioClip) };

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Frame.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			// Art the inspector would hand in is missing: each unset asset field gets a blank one.
			foreach (FieldInfo field in componentType.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (component is MonoBehaviour && blankAssets.Contains(field.FieldType) && field.GetValue(component) == null)
				{
					Object blank = (Object)Activator.CreateInstance(field.FieldType);
					blank.name = field.Name;
					field.SetValue(component, blank);
				}
			}
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		public static GameObject Find(string name)
		{
			// A name containing '/' is compared whole here, unlike Unity, which reads it as a
			// path.
			return Frame.objects.FirstOrDefault(go => go.activeSelf && go.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Frame.objects.Where(go => go.activeSelf && go.tag == tag).ToArray();
		}

		public void SendMessage(string methodName, params object[] args)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (method != null)
				{
					method.Invoke(component, args);
					received = true;
				}
			}
			if (!received)
				Console.WriteLine("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		public void SendMessage(string methodName, params object[] args)
		{
			gameObject.SendMessage(methodName, args);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		/// <summary>
		/// The same as position here, unlike Unity, where it is relative to the parent.
		/// </summary>
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 point)
		{
			return position + rotation * point;
		}

		public void LookAt(Transform target)
		{
			Vector3 to = target.position - position;
			double flat = Math.Sqrt(to.x * to.x + to.z * to.z);
			rotation = Quaternion.Euler((float)(-Math.Atan2(to.y, flat) * 180 / Math.PI), (float)(Math.Atan2(to.x, to.z) * 180 / Math.PI), 0);
		}
	}

	/// <summary>
	/// The host's hook: the scene's objects, the scene builder that Application.LoadLevel calls,
	/// and one frame of the scripts' messages.
	/// </summary>
	public static class Frame
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Action<string> sceneBuilder;

		// physics: the host's collisions and triggers, delivered after Start and before Update.
		public static void Run(Action physics = null)
		{
			GUI.drawn.Clear();
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
			foreach (string message in new[] { "Awake", "Start", "Update", "LateUpdate", "OnGUI" })
			{
				if (message == "Update" && physics != null)
					Call("physics", physics);
				foreach (GameObject go in objects.ToArray())
				{
					foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray())
					{
						if (!go || !go.activeSelf || !script || !script.enabled)
							continue;
						if (message == "Awake")
						{
							if (script.awoken)
								continue;
							script.awoken = true;
						}
						else if (message == "Start")
						{
							if (!script.awoken || script.started)
								continue;
							script.started = true;
						}
						else if (!script.started)
							continue;
						MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
						if (method != null)
							Call(script.GetType().Name + "." + message, () => Run(method.Invoke(script, null) as IEnumerator));
					}
				}
			}
			GUI.click = null;
			Input.keysDown.Clear();
			string level = Application.levelToLoad;
			if (level != null)
			{
				Application.levelToLoad = null;
				foreach (GameObject go in objects.ToArray())
				{
					if (!go.kept)
						Object.Destroy(go);
				}
				Console.WriteLine("Loaded level " + level);
				sceneBuilder(level);
			}
		}

		static void Run(IEnumerator routine)
		{
			// A message that returns IEnumerator runs to its end within the call, so each yield
			// takes no time, unlike Unity, which resumes it over later frames.
			while (routine != null && routine.MoveNext())
			{
			}
		}

		// As in the engine, an exception in a script is printed and the frame goes on.
		static void Call(string what, Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Exception error = e.InnerException ?? e;
				Console.WriteLine(error.GetType().Name + ": " + error.Message + " (" + what + ")");
			}
		}
	}
}
