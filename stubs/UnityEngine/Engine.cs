// Stand-in only, not a Unity type: the engine's frame loop, the current scene with the builders
// that the host registers, pending destroys, coroutines and invokes, and the collision pass.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string scene;
		/// <summary>While set, new GameObjects are prefabs: outside the scene, never awoken or updated.</summary>
		public static bool prefabMode;
		public static bool quitRequested;
		internal static string pendingScene;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static double clock;
		static int frame;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string invoke;
			public int frame;
			public double due;
		}

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		/// <summary>Ends the current scene and runs the builder registered for the new one.</summary>
		public static void Load(string name)
		{
			pendingScene = null;
			foreach (var o in objects)
				o.destroyed = true;
			objects.Clear();
			components.Clear();
			routines.Clear();
			doomed.Clear();
			touching.Clear();
			scene = name;
			Console.WriteLine("== scene " + name);
			scenes[name]();
		}

		/// <summary>Runs one frame; true when it ended with a scene change.</summary>
		public static bool Step()
		{
			frame++;
			// Every frame lasts a fixed 1/30 s scaled by timeScale, whereas Unity measures the
			// real frame time.
			Time.deltaTime = FrameTime * Time.timeScale;
			clock += Time.deltaTime;
			foreach (var b in Live<MonoBehaviour>())
				if (!b.started && Live(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (var b in Live<MonoBehaviour>())
				if (b.started && Live(b))
					Call(b, "Update");
			foreach (var r in routines.ToList())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (frame > r.frame && clock + 1e-6 >= r.due)
				{
					routines.Remove(r);
					if (r.invoke != null)
						Call(r.owner, r.invoke);
					else
						Advance(r);
				}
			}
			foreach (var body in Live<Rigidbody>())
				body.transform.position += body.velocity * Time.deltaTime;
			Collide();
			foreach (var d in doomed.Where(d => clock + 1e-6 >= d.Value).ToList())
			{
				doomed.Remove(d);
				Kill(d.Key);
			}
			string next = pendingScene;
			if (next != null)
				Load(next);
			Input.EndFrame();
			return next != null;
		}

		static List<T> Live<T>() where T : Component
		{
			return components.OfType<T>().Where(Live).ToList();
		}

		internal static bool Live(Component c)
		{
			return c && c.gameObject.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).enabled);
		}

		internal static void Awake(Component c)
		{
			var b = c as MonoBehaviour;
			if (b != null && !b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
		}

		internal static void Wake(GameObject o)
		{
			if (!o.inScene || !o.activeInHierarchy)
				return;
			foreach (var c in o.components.ToList())
				Awake(c);
			foreach (var child in o.transform.children.ToList())
				Wake(child.gameObject);
		}

		static MethodInfo Method(Type type, string name)
		{
			MethodInfo m;
			if (!methods.TryGetValue((type, name), out m))
				methods[(type, name)] = m = type.GetMethods(Flags).FirstOrDefault(x => x.Name == name);
			return m;
		}

		/// <summary>Calls a method of any access by name, logging a failure as Unity does.</summary>
		internal static object Call(Component c, string name, params object[] args)
		{
			var m = Method(c.GetType(), name);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
			}
			catch (Exception e)
			{
				Debug.LogError(c.GetType().Name + "." + name + ": " + (e.InnerException ?? e).Message);
				return null;
			}
		}

		internal static bool Broadcast(GameObject o, string name, object arg)
		{
			bool found = false;
			foreach (var c in o.components.ToList())
				if (Method(c.GetType(), name) != null)
				{
					found = true;
					Call(c, name, arg);
				}
			return found;
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			if (body != null)
				Advance(new Routine { owner = owner, body = body });
			return new Coroutine();
		}

		static void Advance(Routine r)
		{
			try
			{
				if (!r.body.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Debug.LogError(r.owner.GetType().Name + " coroutine: " + e.Message);
				return;
			}
			var wait = r.body.Current as WaitForSeconds;
			r.frame = frame;
			// Any yielded value other than WaitForSeconds resumes on the next frame here, whereas
			// in Unity a yielded Coroutine waits until that coroutine ends.
			r.due = wait == null ? 0 : clock + wait.seconds;
			routines.Add(r);
		}

		internal static void Later(MonoBehaviour owner, string name, float delay)
		{
			routines.Add(new Routine { owner = owner, invoke = name, frame = frame - 1, due = clock + delay });
		}

		internal static bool Invoking(MonoBehaviour owner, string name)
		{
			return routines.Any(r => r.owner == owner && r.invoke == name);
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj)
				doomed.Add(new KeyValuePair<Object, double>(obj, clock + t));
		}

		static void Kill(Object obj)
		{
			if (!obj)
				return;
			var o = obj as GameObject;
			if (o != null)
			{
				foreach (var child in o.transform.children.ToList())
					Kill(child.gameObject);
				o.transform.parent = null;
				objects.Remove(o);
				components.RemoveAll(c => c.gameObject == o);
			}
			else
			{
				var c = (Component)obj;
				c.gameObject.components.Remove(c);
				components.Remove(c);
			}
			obj.destroyed = true;
		}

		/// <summary>A deep copy of a GameObject and its children, references inside it pointing at the copy.</summary>
		internal static GameObject Clone(GameObject original, Vector3? position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			bool prefabs = prefabMode;
			prefabMode = false;
			var root = Copy(original, null, map);
			prefabMode = prefabs;
			root.name = original.name + "(Clone)";
			if (position.HasValue)
			{
				root.transform.localPosition = position.Value;
				root.transform.localRotation = rotation;
			}
			foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(Flags | BindingFlags.DeclaredOnly))
					{
						Object value;
						if ((value = f.GetValue(c) as Object) != null && map.TryGetValue(value, out value))
							f.SetValue(c, value);
					}
			Wake(root);
			return root;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var o = new GameObject(original.name) { tag = original.tag };
			o.SetActive(original.activeSelf);
			map[original] = o;
			map[original.transform] = o.transform;
			o.transform.parent = parent;
			o.transform.localPosition = original.transform.localPosition;
			o.transform.localRotation = original.transform.localRotation;
			o.transform.localScale = original.transform.localScale;
			foreach (var c in original.components.Where(c => !(c is Transform)))
			{
				var copy = c.Copy();
				copy.gameObject = o;
				var b = copy as MonoBehaviour;
				if (b != null)
					b.awoken = b.started = false;
				var r = copy as Renderer;
				if (r != null)
					r.material = new Material { color = r.material.color, mainTexture = r.material.mainTexture };
				o.components.Add(copy);
				components.Add(copy);
				map[c] = copy;
			}
			foreach (var child in original.transform.children)
				Copy(child.gameObject, o.transform, map);
			return o;
		}

		static void Collide()
		{
			var boxes = Live<Collider>();
			var now = new HashSet<(Collider, Collider)>();
			var begun = new List<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					var pair = (boxes[i], boxes[j]);
					if ((boxes[i].Moves || boxes[j].Moves) && boxes[i].Overlaps(boxes[j]))
					{
						now.Add(pair);
						if (!touching.Contains(pair))
							begun.Add(pair);
					}
				}
			touching = now;
			foreach (var (a, b) in begun)
			{
				if (Live(a) && Live(b))
					Broadcast(a.gameObject, "OnCollisionEnter", new Collision(b));
				if (Live(a) && Live(b))
					Broadcast(b.gameObject, "OnCollisionEnter", new Collision(a));
			}
		}

		internal static IEnumerable<Collider> Colliders()
		{
			return Live<Collider>();
		}
	}
}
