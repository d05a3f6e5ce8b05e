// A stand-in for the Unity engine: Unity 4's names for only the members that the scripts and the example
// call, doing the engine's work plainly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = default, forward = new Vector3(0, 0, 1);
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a, b);
		public static Vector3 operator -(Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
		public static Vector3 operator *(Vector3 a, float d) => (N.Vector3)a * d;
		public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	// y is up, z forward.
	public struct Quaternion {
		internal N.Quaternion q;
		public static Quaternion LookRotation(Vector3 forward) {
			var f = N.Vector3.Normalize(forward);
			return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(f.X, f.Z), -MathF.Asin(f.Y), 0) };
		}
		public static Quaternion Slerp(Quaternion from, Quaternion to, float t) => new Quaternion { q = N.Quaternion.Slerp(from.q, to.q, t) };
	}

	public struct Color {
		public float r, g, b, a;
		public static readonly Color red = new Color { r = 1, a = 1 }, white = new Color { r = 1, g = 1, b = 1, a = 1 };
		/// <summary>
		/// Unity prints each channel with three decimals, as RGBA(1.000, 0.000, 0.000, 1.000); this
		/// stub prints the shortest form, RGBA(1, 0, 0, 1).
		/// </summary>
		public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
	}

	public class Object {
		// Fields pointing at the original or its components point at the copy's.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var from = (GameObject)original;
			var copy = new GameObject(from.name + "(Clone)");
			copy.components.Clear();
			foreach (var c in from.components) copy.Add(c.Copy());
			foreach (var c in copy.components)
				foreach (var field in c.GetType().GetFields()) {
					var value = field.GetValue(c);
					var index = from.components.IndexOf(value as Component);
					if (value == from) field.SetValue(c, copy);
					else if (index >= 0) field.SetValue(c, copy.components[index]);
				}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
		/// <summary>
		/// Unity destroys just the component when given one; here anything but a GameObject throws
		/// an InvalidCastException.
		/// </summary>
		public static void Destroy(Object obj) => ((GameObject)obj).destroyed = true;
		/// <summary>
		/// Unity also takes a GameObject here; this stub accepts only a component.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((Component)target).gameObject.kept = true;
		public static T[] FindObjectsOfType<T>() where T : Object => GameObject.scene.SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new();
		internal List<Component> components = new();
		internal bool kept, destroyed;
		public string name;
		public GameObject(string name) { this.name = name; Add(new Transform()); scene.Add(this); }
		public Transform transform => (Transform)components[0];
		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
		internal Component Add(Component c) { c.gameObject = this; c.started = false; components.Add(c); return c; }
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public static GameObject Find(string name) => scene.Find(g => g.name == name);
	}

	public class Component : Object {
		internal bool started;
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.GetComponent<Renderer>();
		public Animation animation => gameObject.GetComponent<Animation>();
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = 0) {
			var received = false;
			foreach (var c in gameObject.components) received |= c.Receive(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.Log($"SendMessage {methodName} has no receiver!");
		}
		internal Component Copy() => (Component)MemberwiseClone();
		// Calls the public method of that name, if any, printing what it throws.
		internal bool Receive(string methodName, object value) {
			// Only public methods are found, so a private Awake, Start, Update or message handler
			// is never called, unlike in Unity.
			var method = GetType().GetMethod(methodName);
			try { method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (Exception e) { Console.WriteLine(e.InnerException ?? e); }
			return method != null;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = new Quaternion { q = N.Quaternion.Identity };
		public Vector3 forward => TransformDirection(Vector3.forward);
		public Vector3 TransformDirection(Vector3 direction) => N.Vector3.Transform(direction, rotation.q);
	}

	public class MonoBehaviour : Component {
		internal static List<(float at, IEnumerator routine, MonoBehaviour owner)> routines = new();
		public void StartCoroutine(IEnumerator routine) => Resume(routine);
		// Goes on once its WaitForSeconds have passed, else next frame.
		internal void Resume(IEnumerator routine) {
			try { if (routine.MoveNext()) routines.Add((Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine, this)); }
			catch (Exception e) { Console.WriteLine(e); }
		}
	}

	public class WaitForSeconds(float seconds) { internal float seconds = seconds; }

	public class Animation : Component {
		public string playing;
		public void Play(string animation) => playing = animation;
	}

	public class GUIText : Component { public string text; }

	public class Renderer : Component { public Material material = new(); }

	public class Material { public Color color = Color.white; }

	public class CharacterController : Component {
		// On flat ground at y = 0.
		public bool isGrounded => transform.position.y <= 0;
		public void Move(Vector3 motion) {
			Vector3 p = (N.Vector3)transform.position + motion;
			p.y = Math.Max(p.y, 0);
			transform.position = p;
		}
	}

	public struct RaycastHit { public float distance; public Transform transform; }

	public static class Physics {
		// The nearest CharacterController ahead, as a sphere of radius 0.5 (NaN: missed; below 0: behind or inside).
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (var g in GameObject.scene.Where(g => g.GetComponent<CharacterController>() != null)) {
				N.Vector3 toCentre = g.transform.position - origin;
				var along = N.Vector3.Dot(toCentre, N.Vector3.Normalize(direction));
				var distance = along - MathF.Sqrt(0.25f - toCentre.LengthSquared() + along * along);
				if (distance > 0 && distance < hitInfo.distance) hitInfo = new RaycastHit { distance = distance, transform = g.transform };
			}
			return hitInfo.transform != null;
		}
	}

	public static class Time {
		public static float time;
		/// <summary>
		/// Fixed at one sixtieth of a second, where Unity measures each frame.
		/// </summary>
		public static float deltaTime => 1f / 60;
	}

	public static class Random {
		static System.Random random = new();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Input {
		static HashSet<string> held = new(), down = new();
		public static bool anyKeyDown => down.Count > 0;
		public static bool GetKey(string name) => held.Contains(name);
		/// <summary>
		/// Unity looks buttons up by their input-manager names; here a button counts as down only
		/// if that exact string was pressed.
		/// </summary>
		public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
		// The stand-in's own: held from the next frame on, down on it.
		public static void Press(params string[] keys) { held = new(keys); down = new(keys); }
		internal static void EndFrame() => down.Clear();
	}

	public static class Application {
		static int? next;
		// The stand-in's own: builds a level as its scene would.
		public static Action<int> levelBuilder;
		public static int loadedLevel;
		public static void LoadLevel(int index) => next = index;
		/// <summary>
		/// Unity runs these in the hosting web page; this stub only prints them.
		/// </summary>
		public static void ExternalEval(string script) => Console.WriteLine("page eval: " + script);
		public static void ExternalCall(string functionName, params object[] args) => Console.WriteLine($"page call: {functionName}({string.Join(", ", args)})");
		// The stand-in's own: runs one frame.
		public static void RunFrame() {
			Time.time += Time.deltaTime;
			var all = GameObject.scene.SelectMany(g => g.components).ToList();
			// Unity calls Awake as soon as AddComponent runs; here Awake and Start both wait for
			// the next RunFrame.
			foreach (var c in all.Where(c => !c.started)) { c.started = true; c.Receive("Awake", null); c.Receive("Start", null); }
			foreach (var c in all) c.Receive("Update", null);
			foreach (var r in MonoBehaviour.routines.Where(r => r.at <= Time.time).ToList()) { MonoBehaviour.routines.Remove(r); r.owner.Resume(r.routine); }
			GameObject.scene.RemoveAll(g => g.destroyed);
			if (next != null) { GameObject.scene.RemoveAll(g => !g.kept); loadedLevel = next.Value; next = null; levelBuilder(loadedLevel); }
			Input.EndFrame();
		}
	}
}
