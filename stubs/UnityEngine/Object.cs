// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour, with only the members that the game's scripts and the example use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool Alive { get { return !destroyed; } }

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && o.Alive;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			// This casts the original to GameObject, so cloning a component throws here, whereas
			// Unity's Instantiate also clones a component together with its game object.
			return (T)(Object)Engine.Clone((GameObject)(Object)original, null, Quaternion.identity);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)(Object)Engine.Clone((GameObject)(Object)original, position, rotation);
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.Destroy(obj, t);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool inScene;
		bool active = true;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			inScene = !Engine.prefabMode;
			if (inScene)
				Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Turning an object off calls nothing here, whereas Unity sends OnDisable to its
			// enabled scripts.
			active = value;
			if (value)
				Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			if (inScene)
			{
				Engine.components.Add(c);
				if (c is MonoBehaviour && activeInHierarchy)
					Engine.Awake(c);
			}
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(System.Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public bool CompareTag(string t)
		{
			return tag == t;
		}

		public void SendMessage(string methodName, object value = null)
		{
			if (!Engine.Broadcast(this, methodName, value))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			// This matches only a whole name, whereas Unity's GameObject.Find also takes a path
			// with slashes.
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal override bool Alive { get { return !destroyed && gameObject; } }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		public bool CompareTag(string t)
		{
			return gameObject.tag == t;
		}

		public void SendMessage(string methodName, object value = null)
		{
			gameObject.SendMessage(methodName, value);
		}

		internal Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartRoutine(this, routine);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return Engine.StartRoutine(this, (IEnumerator)Engine.Call(this, methodName));
		}

		public void Invoke(string methodName, float time)
		{
			Engine.Later(this, methodName, time);
		}

		public bool IsInvoking(string methodName)
		{
			return Engine.Invoking(this, methodName);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Coroutine
	{
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Setting parent keeps the local values, as SetParent(p, false) does in Unity.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal readonly List<Transform> children = new List<Transform>();
		Transform up;

		public Transform parent
		{
			get { return up; }
			set
			{
				if (up != null)
					up.children.Remove(this);
				up = value;
				if (up != null)
					up.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return up == null ? localPosition : up.TransformPoint(localPosition); }
			set { localPosition = up == null ? value : up.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (var part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null)
					return null;
			}
			return t;
		}

		public void Translate(Vector3 translation)
		{
			position += TransformDirection(translation);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public Vector3 TransformPoint(float x, float y, float z)
		{
			return TransformPoint(new Vector3(x, y, z));
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			var local = localPosition + localRotation * Vector3.Scale(localScale, point);
			return up == null ? local : up.TransformPoint(local);
		}

		Vector3 InverseTransformPoint(Vector3 point)
		{
			var local = Quaternion.Inverse(localRotation) * ((up == null ? point : up.InverseTransformPoint(point)) - localPosition);
			return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
		}
	}
}
