// Stand-in for the Unity engine (UnityEngine.dll): a plain host that builds the scenes it is given, finds and runs
// their objects frame by frame as Unity does, with no renderer, physics, audio or input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
#pragma warning disable 660, 661
	public class Object {
		internal bool destroyed;
		string objectName;
		public string name {
			get { Component c = this as Component; return c != null ? c.gameObject.name : objectName; }
			set { objectName = value; }
		}

		// as in Unity, a destroyed object equals null
		public static bool operator ==(Object a, Object b){
			bool aNull = (object)a == null || a.IsDestroyed(), bNull = (object)b == null || b.IsDestroyed();
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b){ return !(a == b); }
		internal virtual bool IsDestroyed(){ return destroyed; }

		// calls the method of that name, public or private, if the object has one
		internal static void Call(object target, string method){
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try {
				if(m != null) m.Invoke(target, null);
			} catch(TargetInvocationException e){
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		static IEnumerable<Object> Live(Type type){
			return GameObject.all.Where(g => g.activeSelf).SelectMany(g => new Object[] { g }.Concat(g.components)).Where(type.IsInstanceOfType);
		}
		public static Object FindObjectOfType(Type type){
			return Live(type).FirstOrDefault();
		}
		public static Object[] FindObjectsOfType(Type type){
			Object[] found = Live(type).ToArray();
			Array typed = Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return (Object[])typed;
		}

		// destroyed at once, not at the frame's end
		public static void Destroy(Object obj){
			DestroyImmediate(obj);
		}
		public static void DestroyImmediate(Object obj){
			GameObject g = obj as GameObject;
			if((object)g != null){
				GameObject.all.Remove(g);
				// its children go with it
				foreach(GameObject child in GameObject.all.Where(o => ReferenceEquals(o.transform.parent, g.transform)).ToArray()) DestroyImmediate(child);
			} else {
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
			obj.destroyed = true;
		}
		public static void DontDestroyOnLoad(Object obj){
			GameObject g = obj as GameObject;
			(g ?? ((Component)obj).gameObject).kept = true;
		}

		// an active copy of the object with copies of its components, at that place; then their Awake
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			GameObject from = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(from.name + "(Clone)", false);
			copy.tag = from.tag;
			foreach(Component c in from.components){
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				Behaviour b = clone as Behaviour;
				if(b != null) b.started = false;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach(Component c in copy.components.ToArray()) Call(c, "Awake");
			return original is GameObject ? (Object)copy : copy.GetComponent(original.GetType());
		}
	}
#pragma warning restore 660, 661

	public sealed class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get { return (Transform)components[0]; } }

		public GameObject(string name) : this(name, true){
		}
		internal GameObject(string name, bool withTransform){
			this.name = name;
			activeSelf = true;
			all.Add(this);
			if(withTransform) AddComponent<Transform>();
		}

		public void SetActive(bool value){
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}
		public Component AddComponent(Type type){
			foreach(RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true)){
				if(GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			// a scene's objects are all built before any Awake runs
			if(Application.building != null) Application.building.Add(c);
			else if(activeSelf) Call(c, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}
		public Component GetComponent(Type type){
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public void SendMessage(string methodName){
			foreach(Component c in components.ToArray()) Call(c, methodName);
		}

		public static GameObject Find(string name){
			return all.FirstOrDefault(g => g.activeSelf && g.name == name);
		}
		public static GameObject FindGameObjectWithTag(string tag){
			return all.FirstOrDefault(g => g.activeSelf && g.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		internal override bool IsDestroyed(){ return destroyed || gameObject.destroyed; }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName){ gameObject.SendMessage(methodName); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(IEnumerator routine){
			// runs at once up to its first yield, then once a frame when what it waits for is done
			if(routine.MoveNext()) Application.coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
		public Transform root { get { return parent == null ? this : parent.root; } }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z){ return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public static class Mathf {
		public static float Log10(float f){ return (float)Math.Log10(f); }
		public static float Min(float a, float b){ return a < b ? a : b; }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static float Range(float min, float max){ return min + (float)random.NextDouble() * (max - min); }
		public static int Range(int min, int max){ return random.Next(min, max); }
	}

	public static class Time {
		// game time: a frame moves it by its length times timeScale
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public sealed class WaitForSeconds {
		internal float until;
		public WaitForSeconds(float seconds){ until = Time.time + seconds; }
	}

	public class AsyncOperation {
		internal string scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public static class Application {
		static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "zombie-wave-shooter");
		public static string persistentDataPath {
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			set { dataPath = value; }
		}
		public static event Action quitting;
		public static void Quit(){
			if(quitting != null) quitting();
		}

		// the scenes by name: the host registers code that builds each one's objects
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<Component> building;
		internal static List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		static List<AsyncOperation> loading = new List<AsyncOperation>();

		public static void LoadLevel(string name){
			foreach(GameObject g in GameObject.all.ToArray()){
				if(!g.transform.root.gameObject.kept) Object.DestroyImmediate(g);
			}
			Build(name);
		}
		public static AsyncOperation LoadLevelAdditiveAsync(string name){
			AsyncOperation operation = new AsyncOperation { scene = name };
			loading.Add(operation);
			return operation;
		}
		static void Build(string name){
			building = new List<Component>();
			scenes[name]();
			List<Component> built = building;
			building = null;
			foreach(Component c in built){
				if(c != null && c.gameObject.activeSelf) Object.Call(c, "Awake");
			}
		}

		// one frame, on the host's call: the one entry that is not Unity's
		public static void RunFrame(float seconds){
			Time.time += seconds * Time.timeScale;
			Send("Start", false);
			if(Time.timeScale > 0) Send("FixedUpdate", true);
			Send("Update", true);
			Send("OnGUI", true);
			foreach(AsyncOperation operation in loading.ToArray()){
				operation.progress = Math.Min(1, operation.progress + .25f);
				if(operation.progress == 1){
					Build(operation.scene);
					operation.isDone = true;
					loading.Remove(operation);
				}
			}
			foreach(KeyValuePair<MonoBehaviour, IEnumerator> co in coroutines.ToArray()){
				object wait = co.Value.Current;
				if(co.Key == null || !co.Key.gameObject.activeSelf){
					coroutines.Remove(co);
				} else if(!(wait is WaitForSeconds && Time.time < ((WaitForSeconds)wait).until || wait is AsyncOperation && !((AsyncOperation)wait).isDone)){
					if(!co.Value.MoveNext()) coroutines.Remove(co);
				}
			}
		}
		// to the enabled behaviours of active objects that have had their Start, or not yet; each is checked again before
		// its call, as an earlier call may have destroyed or deactivated it
		static void Send(string method, bool started){
			foreach(Behaviour b in GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.started == started).ToArray()){
				if(b != null && b.enabled && b.gameObject.activeSelf){
					b.started = true;
					Object.Call(b, method);
				}
			}
		}
	}

	public class AudioClip : Object {
	}

	public class Texture : Object {
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		public void Play(){ isPlaying = true; }
		// there is no audio device: a clip played at a point is not heard
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position){
		}
	}

	public class Animator : Behaviour {
		// there is no renderer: the animation's parameters drive nothing
		public void SetBool(string name, bool value){
		}
	}

	public class Collider : Component {
	}

	public static class Debug {
		public static void Log(object message){ Console.WriteLine(message); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public Type m_Type0;
		public RequireComponent(Type requiredComponent){ m_Type0 = requiredComponent; }
	}
}
