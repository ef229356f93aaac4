// Stand-in for the Unity engine: the members that the scripts and the example call, and Engine, its player loop.
using System.Collections;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {
	public class Object {
		/// <summary>
		/// A null check only; Unity also treats destroyed objects as false.
		/// </summary>
		public static implicit operator bool(Object o) => o != null;
		public static Object FindObjectOfType(Type type) => GameObject.active.FirstOrDefault(type.IsInstanceOfType);
	}
	public class GameObject : Object {
		internal static List<GameObject> all = new();
		internal List<Component> components = new();
		internal static IEnumerable<Component> active => all.Where(g => g.activeSelf).SelectMany(g => g.components);
		public Transform transform;
		public bool activeSelf = true;
		public GameObject() {
			all.Add(this);
			transform = AddComponent<Transform>();
		}
		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public void SetActive(bool value) => activeSelf = value;
	}
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// includeInactive is ignored, so inactive objects are searched too; Unity skips them when
		/// it is false.
		/// </summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive) => GameObject.all.Where(g => g.transform.IsChildOf(transform)).SelectMany(g => g.components.OfType<T>()).ToArray();
	}
	public class Behaviour : Component { public bool enabled = true; }
	public class Renderer : Behaviour { }
	public class Collider : Behaviour { }
	public class Camera : Behaviour { public static Camera main => (Camera)FindObjectOfType(typeof(Camera)); }
	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) Engine.coroutines.Add(routine);
		}
	}
	public class Transform : Component {
		public Transform parent;
		public N.Vector3 position, eulerAngles;
		public N.Vector3 right => N.Vector3.Transform(N.Vector3.UnitX, Turn(Vector3.up, eulerAngles.Y));
		public bool IsChildOf(Transform other) => this == other || parent != null && parent.IsChildOf(other);
		/// <summary>
		/// Adds straight to eulerAngles with no wrap into 0–360, the range Unity's reported angles
		/// keep.
		/// </summary>
		public void Rotate(N.Vector3 eulers) => eulerAngles += eulers;
		/// <summary>
		/// Only position moves here; Unity's RotateAround also turns the object's rotation.
		/// </summary>
		public void RotateAround(N.Vector3 point, N.Vector3 axis, float angle) {
			position = point + N.Vector3.Transform(position - point, Turn(N.Vector3.Normalize(axis), angle));
		}
		static N.Quaternion Turn(N.Vector3 axis, float degrees) => N.Quaternion.CreateFromAxisAngle(axis, degrees * MathF.PI / 180);
	}
	public class RectTransform : Transform { }

	// Positions and turns are System.Numerics vectors.
	public static class Vector3 {
		public static N.Vector3 up => N.Vector3.UnitY;
		public static N.Vector3 back => -N.Vector3.UnitZ;
	}
	public struct Vector2 { public float x, y; }
	public struct Touch { public Vector2 deltaPosition; }
	public struct Color {
		public float a;
		/// <summary>
		/// Drops r, g and b and keeps only alpha, unlike Unity's Color.
		/// </summary>
		public Color(float r, float g, float b, float a) => this.a = a;
	}

	public static class Input {
		public static string button;
		public static Touch[] touches = { };
		public static bool GetButtonDown(string buttonName) => button == buttonName;
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}
	public static class Screen { public static int width = 1080, height = 1920; }
	public static class Time { public static float deltaTime; public static int frameCount; }
	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
	public class AsyncOperation {
		readonly int frame = Time.frameCount;
		public bool isDone => Time.frameCount > frame;
	}
	public static class Application {
		public static int loadedLevel;
		public static bool quitRequested;
		public static void LoadLevel(int index) => loadedLevel = index;
		public static AsyncOperation LoadLevelAsync(int index) {
			LoadLevel(index);
			return new();
		}
		public static void Quit() => quitRequested = true;
	}
	public class SerializeField : Attribute { }
	public class Tooltip : Attribute { public Tooltip(string tooltip) { } }

	public static class Engine {
		internal static List<IEnumerator> coroutines = new();
		static HashSet<MonoBehaviour> started = new();
		public static void NewScene() {
			GameObject.all.Clear();
			coroutines.Clear();
			(Application.loadedLevel, Application.quitRequested) = (-1, false);
		}
		// Start once, then Update, by name as Unity does; then a step of each coroutine. Input holds a frame.
		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.frameCount++;
			var due = coroutines.ToList();
			var scripts = GameObject.active.OfType<MonoBehaviour>().ToList();
			foreach (var script in scripts.Where(started.Add)) Call(script, "Start");
			foreach (var script in scripts) Call(script, "Update");
			foreach (var routine in due) if (!routine.MoveNext()) coroutines.Remove(routine);
			(Input.button, Input.touches) = (null, new Touch[0]);
		}
		/// <summary>
		/// Only non-public Start and Update are found; Unity also calls public ones.
		/// </summary>
		static void Call(MonoBehaviour script, string method) => script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, null);
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour { public Color color; }
}
