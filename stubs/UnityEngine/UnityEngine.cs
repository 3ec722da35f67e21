// A stand-in for the Unity engine: only the members that the game's scripts call, doing their work
// plainly, and the little that the host program in example/ needs to load scenes and run frames.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Copies the prefab's hierarchy with its components and their public fields; fields that pointed
		/// inside the prefab point at the copies. The copy is live at once and gets Awake.
		/// </summary>
		public static Object Instantiate(Object original){
			var copies = new Dictionary<Object, Object>();
			GameObject copy = Clone((GameObject)original, null, copies);
			copy.name = original.name + "(Clone)";
			foreach(var pair in copies){
				if(!(pair.Key is Component)) continue;
				foreach(FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)){
					object v = f.GetValue(pair.Key);
					if(v is Object && copies.ContainsKey((Object)v)) v = copies[(Object)v];
					else if(v is Material) v = new Material { color = ((Material)v).color };
					f.SetValue(pair.Value, v);
				}
			}
			foreach(Component c in copies.Values.OfType<Component>()) Send(c, "Awake", null);
			return copy;
		}

		static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> copies){
			var copy = new GameObject(original.name);
			copies[original] = copy;
			foreach(Component c in original.components){
				Component n = copy.transform;
				if(!(c is Transform)){
					n = (Component)System.Activator.CreateInstance(c.GetType());
					n.gameObject = copy;
					copy.components.Add(n);
				}
				copies[c] = n;
			}
			copy.transform.SetParent(parent);
			copy.transform.local = original.transform.local;
			foreach(Transform child in original.transform.children) Clone(child.gameObject, copy.transform, copies);
			return copy;
		}

		public static void DestroyObject(Object obj){
			((GameObject)obj).Leave();
		}

		public static T[] FindObjectsOfType<T>() where T : Component {
			return GameObject.scene.SelectMany(go => go.components.OfType<T>()).ToArray();
		}

		/// <summary>
		/// Calls the method, public or private, passing the value where it takes one; false when the
		/// component has no such method.
		/// </summary>
		internal static bool Send(Component c, string methodName, object value){
			MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if(m == null) return false;
			m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { value }, null);
			return true;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if(!Application.loading && scene.Contains(this)) Send(c, "Awake", null);
			return c;
		}

		public static GameObject Find(string name){
			return scene.FirstOrDefault(go => go.name == name);
		}

		public void SendMessage(string methodName, object value = null){
			bool received = false;
			foreach(Component c in components.ToArray()) received |= Send(c, methodName, value);
			if(!received) Debug.Log("SendMessage " + methodName + ": " + name + " has no such method");
		}

		internal void Leave(){
			scene.Remove(this);
			foreach(Transform child in transform.children) child.gameObject.Leave();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print(object message){
			Debug.Log(message);
		}
	}

	/// <summary>
	/// A child's world position is its parent's plus its own offset; rotation and scale move no child.
	/// </summary>
	public class Transform : Component {
		Transform parent;
		internal List<Transform> children = new List<Transform>();
		internal Vector3 local;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Vector3 eulerAngles;

		public Vector3 position {
			get { return parent == null ? local : parent.position + local; }
			set { local = parent == null ? value : value - parent.position; }
		}

		public void SetParent(Transform p){
			Vector3 world = position;
			if(parent != null) parent.children.Remove(this);
			parent = p;
			if(p != null) p.children.Add(this);
			position = world;
		}

		public void Rotate(Vector3 eulers){
			eulerAngles = eulerAngles + eulers;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b){
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b){
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static float Distance(Vector3 a, Vector3 b){
			Vector3 d = a - b;
			return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta){
			float distance = Distance(current, target);
			if(distance <= maxDistanceDelta) return target;
			float part = maxDistanceDelta / distance;
			return new Vector3(current.x + (target.x - current.x) * part, current.y + (target.y - current.y) * part, current.z + (target.z - current.z) * part);
		}

		public override string ToString(){
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }

		public override string ToString(){
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Color32 {
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color(Color32 c){
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public class Material : Object {
		public Color color = Color.white;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer {
		public Color color = Color.white;
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range(int min, int max){
			return max <= min ? min : random.Next(min, max);
		}

		public static float Range(float min, float max){
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Resources {
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path){
			Object asset;
			assets.TryGetValue(path, out asset);
			return asset;
		}

		/// <summary>
		/// The stand-in's own: the host registers a prefab, which leaves the running scene as an asset.
		/// </summary>
		public static void Register(string path, GameObject prefab){
			assets[path] = prefab;
			prefab.Leave();
		}
	}

	public static class Application {
		/// <summary>
		/// The stand-in's own: the scenes that the host can load, each built in code as Unity loads it.
		/// </summary>
		public static Dictionary<string, System.Action> levels = new Dictionary<string, System.Action>();
		public static bool isPlaying = true;
		internal static bool loading;
		static string next;

		public static void LoadLevel(string name){
			if(levels.ContainsKey(name)) next = name;
			else Debug.Log("LoadLevel: there is no scene named " + name);
		}

		public static void Quit(){
			isPlaying = false;
		}

		/// <summary>
		/// The stand-in's own: one frame of the engine's loop. A level asked for since the last frame is
		/// loaded first, the old scene gone; then each live behaviour gets Start once, then Update.
		/// </summary>
		public static void RunFrame(float deltaTime){
			if(next != null){
				GameObject.scene.Clear();
				loading = true;
				levels[next]();
				loading = false;
				next = null;
				foreach(Component c in Object.FindObjectsOfType<Component>()) Object.Send(c, "Awake", null);
			}
			Time.deltaTime = deltaTime;
			MonoBehaviour[] live = Object.FindObjectsOfType<MonoBehaviour>();
			foreach(MonoBehaviour b in live){
				if(b.enabled && !b.started && GameObject.scene.Contains(b.gameObject)){
					b.started = true;
					Object.Send(b, "Start", null);
				}
			}
			foreach(MonoBehaviour b in live){
				if(b.enabled && b.started && GameObject.scene.Contains(b.gameObject)) Object.Send(b, "Update", null);
			}
		}
	}

	public static class Debug {
		public static void Log(object message){
			System.Console.WriteLine(message);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = string.Empty;
	}
}
