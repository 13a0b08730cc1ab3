// Stand-in for the Unity engine (UnityEngine): the scene's objects and components, a plain 2D physics
// of falling bodies, landings and trigger contacts, and the frame step that calls the scripts as the
// engine does. No drawing, no sound, no editor; only what the scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		// Copies the transform's object and each of its components, field values included.
		public static Object Instantiate(Object original) {
			// The clone keeps the source's name and starts active, whereas Unity appends "(Clone)"
			// and keeps the source's active state.
			GameObject source = ((Transform)original).gameObject, copy = new GameObject(source.name);
			copy.tag = source.tag;
			foreach (Component part in source.components) {
				Component made = part is Transform ? copy.transform : copy.Add((Component)Activator.CreateInstance(part.GetType()));
				for (Type type = part.GetType(); type != typeof(Component); type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						field.SetValue(made, field.GetValue(part));
					}
				}
			}
			return copy.transform;
		}

		/// <summary>
		/// A component passed here throws InvalidCastException, whereas Unity removes just that
		/// component.
		/// </summary>
		public static void Destroy(Object obj) { Engine.destroyed.Add((GameObject)obj); }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }
		public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }
		internal Component Add(Component part) { part.gameObject = this; components.Add(part); return part; }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(o => o.name == name); }
		public static GameObject FindWithTag(string tag) { return Engine.Active().FirstOrDefault(o => o.tag == tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component {
		public Vector3 position, eulerAngles, localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// Moves in world space, whereas Unity's Translate defaults to the object's own rotated
		/// axes.
		/// </summary>
		public void Translate(Vector3 translation) { position = position + translation; }
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;
	}

	// A box of the given size, centred on the object's position.
	public class Collider2D : Component {
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;
		internal float Left { get { return transform.position.x - size.x / 2; } }
		internal float Right { get { return transform.position.x + size.x / 2; } }
		internal float Bottom { get { return transform.position.y - size.y / 2; } }
		internal float Top { get { return transform.position.y + size.y / 2; } }
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public float distance;
	}

	public static class Physics2D {
		// The nearest box that the ray meets, triggers included; distance 0 when the origin is inside one.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
			float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
			// A miss leaves collider null, as in Unity, but distance at float.MaxValue rather than
			// 0.
			RaycastHit2D hit = new RaycastHit2D { distance = float.MaxValue };
			foreach (Collider2D box in Engine.Colliders()) {
				float near = 0, far = float.MaxValue;
				if (Slab(origin.x, direction.x / length, box.Left, box.Right, ref near, ref far)
					&& Slab(origin.y, direction.y / length, box.Bottom, box.Top, ref near, ref far) && near < hit.distance) {
					hit = new RaycastHit2D { collider = box, distance = near };
				}
			}
			return hit;
		}

		static bool Slab(float from, float step, float low, float high, ref float near, ref float far) {
			if (step == 0) { return from >= low && from <= high; }
			float a = (low - from) / step, b = (high - from) / step;
			near = Math.Max(near, Math.Min(a, b));
			far = Math.Min(far, Math.Max(a, b));
			return near <= far;
		}
	}

	public class Animator : Component {
		Dictionary<string, int> integers = new Dictionary<string, int>();
		public void SetInteger(string name, int value) { integers[name] = value; }
		/// <summary>
		/// A name never set throws KeyNotFoundException here, where Unity returns 0.
		/// </summary>
		public int GetInteger(string name) { return integers[name]; }
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	// The host's side of the engine: the scene, the levels the host builds, and the frame step.
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static HashSet<GameObject> destroyed = new HashSet<GameObject>();
		internal static string pending;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		internal static List<GameObject> Active() { return objects.Where(o => o.activeSelf).ToList(); }
		internal static List<Collider2D> Colliders() { return Active().Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList(); }

		// Every object goes and the host's builder for the level runs.
		public static void Load(string name) {
			objects.Clear();
			destroyed.Clear();
			touching.Clear();
			pending = null;
			levels[name]();
		}

		public static void Step() {
			Time.time += Time.deltaTime;
			for (bool more = true; more; ) {
				more = false;
				foreach (MonoBehaviour script in Scripts(false)) {
					script.started = more = true;
					Call(script, "Start");
				}
			}
			// One FixedUpdate per frame with the fixed deltaTime; Unity may run none or several.
			foreach (MonoBehaviour script in Scripts(true)) { Call(script, "FixedUpdate"); }
			Move();
			foreach (MonoBehaviour script in Scripts(true)) { Call(script, "Update"); }
			objects.RemoveAll(destroyed.Contains);
			destroyed.Clear();
			if (pending != null) { Load(pending); }
		}

		static List<MonoBehaviour> Scripts(bool started) {
			return Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.started == started).ToList();
		}

		static void Call(MonoBehaviour script, string method, params object[] args) {
			MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null) { found.Invoke(script, args); }
		}

		static void Move() {
			float dt = Time.deltaTime;
			List<Collider2D> boxes = Colliders();
			foreach (Rigidbody2D body in Active().Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null)) {
				Vector2 v = new Vector2(body.velocity.x, body.velocity.y - 9.81f * body.gravityScale * dt);
				Vector3 p = body.transform.position;
				p.x += v.x * dt;
				float y = p.y + v.y * dt;
				Collider2D own = body.GetComponent<Collider2D>();
				// Bodies only land on the tops of solid, bodiless boxes; sides and undersides
				// never block, unlike Unity's solver.
				if (own != null && v.y < 0) {
					float half = own.size.y / 2, bottom = p.y - half;
					foreach (Collider2D ground in boxes.Where(c => !c.isTrigger && c.GetComponent<Rigidbody2D>() == null
						&& Math.Abs(c.transform.position.x - p.x) < (c.size.x + own.size.x) / 2)) {
						if (bottom >= ground.Top - 0.001f && y - half < ground.Top) {
							y = ground.Top + half;
							v.y = 0;
						}
					}
				}
				p.y = y;
				body.transform.position = p;
				body.velocity = v;
			}
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					Collider2D a = boxes[i], b = boxes[j];
					bool moving = a.isTrigger && b.GetComponent<Rigidbody2D>() != null || b.isTrigger && a.GetComponent<Rigidbody2D>() != null;
					if (moving && a.Left < b.Right && b.Left < a.Right && a.Bottom < b.Top && b.Bottom < a.Top) {
						now.Add((a, b));
						if (!touching.Contains((a, b))) {
							// Only OnTriggerEnter2D is sent, on the first frame of an overlap;
							// Unity also sends Stay and Exit.
							Touch(a, b);
							Touch(b, a);
						}
					}
				}
			}
			touching = now;
		}

		static void Touch(Collider2D own, Collider2D other) {
			foreach (MonoBehaviour script in own.gameObject.components.OfType<MonoBehaviour>().ToList()) { Call(script, "OnTriggerEnter2D", other); }
		}
	}
}
