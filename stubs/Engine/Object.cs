// Stand-in for the engine's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): names, tags, layers, active state, components, messages, Instantiate and Destroy,
// driven by the frame loop in Engine.cs. Only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && (object)a == (object)b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return this == (o as Object); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original) { return Engine.Clone(original); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Engine.Clone(original);
			GameObject go = copy as GameObject ?? (copy as Component).gameObject;
			go.transform.position = position;
			go.transform.rotation = rotation;
			return copy;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { Engine.destroyQueue.Add(obj); }

		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component).gameObject;
			go.transform.root.gameObject.keep = true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keep;
		internal bool isPrefab;
		bool activeSelfValue = true;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			if(Engine.building == null)
				Engine.objects.Add(this);
			else
				Engine.building.Add(this);
		}

		internal GameObject(string name, bool prefab)
		{
			this.name = name;
			isPrefab = true;
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get
			{
				if(!activeSelfValue || destroyed)
					return false;
				Transform p = transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			activeSelfValue = value;
			if(value && activeInHierarchy)
				Engine.AwakeTree(this);
		}

		internal void SetActiveQuiet(bool value) { activeSelfValue = value; }

		/// <summary>
		/// Any string is compared as it is; the engine reports an error for a tag that is not
		/// defined, which this stub never does.
		/// </summary>
		public bool CompareTag(string t) { return tag == t; }

		public static GameObject Find(string name)
		{
			foreach(GameObject go in Engine.objects.ToArray())
			{
				// The whole name is compared, so a name containing '/' is not walked as a path
				// through the hierarchy as the engine's GameObject.Find does.
				if(go.name == name && go.activeInHierarchy)
					return go;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if(!isPrefab && Engine.building == null && activeInHierarchy)
				Engine.AwakeOne(c);
			return c;
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

		public Component GetComponent(Type type)
		{
			foreach(Component c in components)
			{
				if(type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : class
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> list = new List<T>();
			foreach(Component c in GetComponentsInChildren(typeof(T)))
				list.Add(c as T);
			return list.ToArray();
		}

		/// <summary>Active objects only, this one first, then its children depth first.</summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> list = new List<Component>();
			Collect(this, type, list);
			return list.ToArray();
		}

		static void Collect(GameObject go, Type type, List<Component> list)
		{
			if(!go.activeInHierarchy)
				return;
			foreach(Component c in go.components)
			{
				if(type.IsInstanceOfType(c) && !c.destroyed)
					list.Add(c);
			}
			foreach(Transform child in go.transform.children)
				Collect(child.gameObject, type, list);
		}

		public void SendMessage(string methodName, object value = null)
		{
			if(!Engine.Send(this, methodName, value))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
		public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here: changing it calls no OnEnable or OnDisable, unlike the engine's
		/// Behaviour.enabled.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
	}

	public class Transform : Component
	{
		Vector3 localPositionValue = Vector3.zero;
		Quaternion localRotationValue = Quaternion.identity;
		Vector3 localScaleValue = Vector3.one;
		Transform parentValue;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
		public Quaternion localRotation { get { return localRotationValue; } set { localRotationValue = value; } }
		public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform root { get { return parentValue == null ? this : parentValue.root; } }

		public Transform parent
		{
			get { return parentValue; }
			set
			{
				// World position and rotation are kept across the reparenting, but localScale is
				// left unchanged; the engine also adjusts the local scale so the world scale stays
				// the same.
				Vector3 p = position;
				Quaternion r = rotation;
				if(parentValue != null)
					parentValue.children.Remove(this);
				parentValue = value;
				if(value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		internal Vector3 lossyScale { get { return parentValue == null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue); } }

		public Vector3 position
		{
			get { return parentValue == null ? localPositionValue : parentValue.position + parentValue.rotation * Vector3.Scale(parentValue.lossyScale, localPositionValue); }
			set
			{
				if(parentValue == null)
				{
					localPositionValue = value;
					return;
				}
				Vector3 s = parentValue.lossyScale;
				Vector3 v = Quaternion.Inverse(parentValue.rotation) * (value - parentValue.position);
				localPositionValue = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue; }
			set { localRotationValue = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		/// <summary>Turns by the angles in the object's own space.</summary>
		public void Rotate(Vector3 eulers) { localRotationValue = localRotationValue * Quaternion.Euler(eulers); }

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up); }
	}
}
