// Stand-in for the Unity engine: only the members the scripts and example/ call,
// and the engine's part of running scripts (Awake, Start, Update, input, active objects). It draws nothing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode { None, Return, Escape }
	public struct Vector3 { }
	public struct Quaternion { }
	public record struct Color(float r, float g, float b) {
		public static Color red => new Color(1, 0, 0);
		public static Color white => new Color(1, 1, 1);
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public static class Input {
		internal static KeyCode down;
		public static bool GetKeyDown(KeyCode key) => key == down;
	}

	public static class Application {
		/// <summary>
		/// This stub only records the name and loads nothing, unlike Unity, which loads the level.
		/// </summary>
		public static void LoadLevel(string name) => Engine.sceneAsked = name;
	}

	//The engine's part: the objects of the scene, the scene asked for, and one frame
	public static class Engine {
		public static List<GameObject> scene = new List<GameObject>();
		public static string sceneAsked;
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		public static void Frame(KeyCode key) {
			Input.down = key;
			List<MonoBehaviour> live = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => m.enabled).ToList();
			foreach (MonoBehaviour m in live.Where(m => started.Add(m)))
				m.Call("Start");
			foreach (MonoBehaviour m in live.Where(m => scene.Contains(m.gameObject) && m.gameObject.activeInHierarchy && m.enabled))
				m.Call("Update");
			Input.down = KeyCode.None;
		}
	}

	public class Object {
		/// <summary>
		/// This stub removes the object and its children from the scene at once and does nothing
		/// for a component, unlike Unity, which destroys either later in the frame.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj is GameObject g) {
				Engine.scene.Remove(g);
				foreach (Transform child in g.transform)
					Destroy(child.gameObject);
			}
		}
		/// <summary>
		/// This stub copies only the original's own components, field by field, and none of its
		/// children, unlike Unity, which clones the whole hierarchy.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
				copy.Add((Component)c.MemberwiseClone());
			return copy;
		}
	}

	public class GameObject : Object {
		public string name;
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			Add(transform);
			Engine.scene.Add(this);
		}
		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
		internal Component Add(Component c) {
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy)
				c.Call("Awake");
			return c;
		}
		public void SetActive(bool value) => active = value;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T GetComponentInChildren<T>() => InChildren<T>().FirstOrDefault();
		internal IEnumerable<T> InChildren<T>() => !activeInHierarchy ? Enumerable.Empty<T>()
			: components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.InChildren<T>()));
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.InChildren<T>().ToArray();
		//Awake, Start and Update are found by name, private or public
		internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
	}

	public class Transform : Component, IEnumerable {
		public Vector3 position;
		public Quaternion rotation;
		internal Transform parent;
		internal List<Transform> children = new List<Transform>();

		public void SetParent(Transform newParent) {
			parent = newParent;
			newParent.children.Add(this);
		}
		public IEnumerator GetEnumerator() => children.GetEnumerator();
	}

	public class MonoBehaviour : Component {
		public bool enabled = true;
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour {
		public string text;
	}
	public class Image : MonoBehaviour {
		public Color color = Color.white;
	}
	public class Button : MonoBehaviour { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager {
		/// <summary>
		/// This stub only records the index as text and loads nothing.
		/// </summary>
		public static void LoadScene(int index) => Engine.sceneAsked = index.ToString();
	}
}
