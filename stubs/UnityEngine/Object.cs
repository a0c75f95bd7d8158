// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		private string objectName = string.Empty;

		public virtual string name
		{
			get { return this.objectName; }
			set { this.objectName = value; }
		}

		private static bool Alive(Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			return Object.Alive(a) ? (object)a == (object)b : !Object.Alive(b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return Object.Alive(o);
		}

		public static void Destroy(Object o)
		{
			if (o != null)
			{
				Engine.destroyQueue.Add(o);
			}
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o as GameObject ?? ((Component)o).gameObject;
			while (g.transform.parent != null)
			{
				g = g.transform.parent.gameObject;
			}
			g.keep = true;
		}

		public static Object Instantiate(Object original)
		{
			if (original == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			// This stub clones only a GameObject, and passing a component makes the cast throw;
			// Unity also accepts a component, copies its whole GameObject and returns the matching
			// component.
			GameObject source = (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = GameObject.Copy(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Value is Component)
				{
					GameObject.Remap(pair.Value, map);
				}
			}
			Engine.Wake(copy);
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Object.Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)Object.FindObjectOfType(typeof(T));
		}

		public static Object FindObjectOfType(Type type)
		{
			return Object.FindObjectsOfType(type).FirstOrDefault();
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = Engine.Live().SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).ToArray();
			Array result = Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return (Object[])result;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		internal bool asset;

		internal bool keep;

		private bool active = true;

		public string tag = "Untagged";

		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			this.asset = Engine.buildingAssets;
			this.transform = new Transform();
			this.transform.gameObject = this;
			this.components.Add(this.transform);
			if (!this.asset)
			{
				Engine.objects.Add(this);
			}
		}

		public bool activeSelf
		{
			get { return this.active; }
		}

		public bool activeInHierarchy
		{
			get { return this.active && !this.destroyed && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (this.active == value)
			{
				return;
			}
			if (!value)
			{
				Engine.Broadcast(this, "OnDisable");
			}
			this.active = value;
			if (value)
			{
				Engine.Wake(this);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)this.AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			this.components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && !Engine.building && !this.asset && this.activeInHierarchy)
			{
				Engine.Awake(b);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			return (T)(object)this.GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return this.components.FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public T[] GetComponents<T>()
		{
			return this.components.OfType<T>().ToArray();
		}

		public void SendMessage(string methodName)
		{
			Engine.Send(this, methodName, null, false);
		}

		public void SendMessage(string methodName, object value)
		{
			Engine.Send(this, methodName, new object[] { value }, false);
		}

		public static GameObject Find(string name)
		{
			return Engine.Live().FirstOrDefault(g => g.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined gives null here, unlike Unity, which throws.
			return Engine.Live().FirstOrDefault(g => g.tag == tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return GameObject.FindWithTag(tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.Live().Where(g => g.tag == tag).ToArray();
		}

		internal static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			bool assets = Engine.buildingAssets;
			Engine.buildingAssets = false;
			GameObject copy = new GameObject(source.name);
			Engine.buildingAssets = assets;
			copy.tag = source.tag;
			copy.active = source.active;
			map[source] = copy;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.SetParentRaw(parent);
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)c.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children.ToArray())
			{
				GameObject.Copy(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		internal static void Remap(Object target, Dictionary<Object, Object> map)
		{
			for (Type t = target.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Object value = f.GetValue(target) as Object;
					if (value != null && map.ContainsKey(value))
					{
						f.SetValue(target, map[value]);
					}
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal Object Clone()
		{
			// A shallow copy of every field: Unity copies only serialized fields and gives the
			// clone its own arrays and lists, but here private state carries over and reference
			// fields are shared with the original.
			Component c = (Component)this.MemberwiseClone();
			c.destroyed = false;
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				b.awoken = false;
				b.started = false;
			}
			return c;
		}

		public Transform transform
		{
			get { return this.gameObject.transform; }
		}

		public string tag
		{
			get { return this.gameObject.tag; }
		}

		public override string name
		{
			get { return this.gameObject.name; }
			set { this.gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return this.gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName)
		{
			this.gameObject.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value)
		{
			this.gameObject.SendMessage(methodName, value);
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub: changing it sends no OnEnable or OnDisable, as Unity does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;

		internal bool started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return this.StartCoroutine((IEnumerator)Engine.Invoke(this, Engine.Method(this.GetType(), methodName, 0), null));
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Timed { owner = this, method = methodName, time = Time.time + time });
		}
	}
}
