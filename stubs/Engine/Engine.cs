// Stand-in for the engine's player loop, scene loading and prefab store. The host (the example program
// and the tests) drives it through these entry points:
//   Engine.RegisterScene(name, builder)  the code that builds a scene's objects and sets their fields
//   Engine.RegisterPrefab(path, builder) a prefab for Resources.Load(path); builder fills the GameObject
//   Engine.LoadScene(name)               loads a scene at once (Application.LoadLevel waits for the frame's end)
//   Engine.RunFrame(seconds)             one frame: Start, Update, coroutines, LateUpdate, camera messages,
//                                        OnGUI, then destroys and level loads
//   Engine.Run(seconds, step)            frames of step seconds for that long
//   Engine.PressKey(key)                 the key is down during the next frame
//   Engine.Click(x, y)                   mouse down then up at GUI point (x, y) over two frames
//   Engine.FindAll(name)                 every active object of that name, in creation order
//   Engine.Send(go, message, arg)        a message to every component of go, as NGUI or the physics send it
//   Engine.Reset()                       forgets every object, scene, prefab and setting
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> building;
		internal static List<Object> destroyQueue = new List<Object>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static string pendingLevel;

		public static void Reset()
		{
			foreach(GameObject go in objects.ToArray())
				DestroyNow(go);
			destroyQueue.Clear();
			scenes.Clear();
			prefabs.Clear();
			coroutines.Clear();
			pendingLevel = null;
			Application.loadedLevelName = "";
			Time.time = 0;
			Time.timeScale = 1;
			Input.Clear();
			GUI.drawn.Clear();
			PlayerPrefs.Load();
		}

		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

		public static void RegisterPrefab(string path, Action<GameObject> builder)
		{
			GameObject prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1), true);
			prefab.components.Add(new Transform { gameObject = prefab });
			building = new List<GameObject>();
			builder(prefab);
			foreach(GameObject go in building)
				go.isPrefab = true;
			building = null;
			prefabs[path] = prefab;
		}

		internal static GameObject FindPrefab(string path)
		{
			GameObject go;
			prefabs.TryGetValue(path, out go);
			return go;
		}

		internal static void RequestLevel(string name) { pendingLevel = name; }

		public static void LoadScene(string name)
		{
			Action builder;
			if(!scenes.TryGetValue(name, out builder))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach(GameObject go in objects.ToArray())
			{
				if(!go.transform.root.gameObject.keep)
					DestroyNow(go);
			}
			Application.loadedLevelName = name;
			building = new List<GameObject>();
			builder();
			List<GameObject> built = building;
			building = null;
			objects.AddRange(built);
			foreach(GameObject go in built)
			{
				if(go.activeInHierarchy)
					AwakeComponents(go);
			}
		}

		public static void RunFrame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach(MonoBehaviour mb in Live())
			{
				if(!mb.started && IsLive(mb))
				{
					mb.started = true;
					Call(mb, "Start", null);
				}
			}
			Broadcast("Update");
			StepCoroutines();
			Broadcast("LateUpdate");
			foreach(MonoBehaviour mb in Live())
			{
				if(IsLive(mb) && mb.GetComponent<Camera>() != null)
				{
					Call(mb, "OnPreCull", null);
					Call(mb, "OnPreRender", null);
					Call(mb, "OnPostRender", null);
				}
			}
			GUI.drawn.Clear();
			// OnGUI runs once per frame here, while Unity calls it at least twice a frame, once
			// for each GUI event such as layout and repaint.
			Broadcast("OnGUI");
			Input.EndFrame();
			foreach(Object o in destroyQueue.ToArray())
				DestroyNow(o);
			destroyQueue.Clear();
			if(pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		public static void Run(float seconds, float step = 0.02f)
		{
			for(float t = 0; t < seconds - 1e-4f; t += step)
				RunFrame(step);
		}

		public static void PressKey(KeyCode key) { Input.keysDown.Add(key); }

		public static void Click(float x, float y)
		{
			Input.SetMouse(x, y, 1);
			RunFrame(0.02f);
			Input.SetMouse(x, y, 2);
			RunFrame(0.02f);
		}

		public static GameObject[] FindAll(string name)
		{
			return objects.FindAll(go => go.name == name && go.activeInHierarchy).ToArray();
		}

		public static bool Send(GameObject go, string message, object arg)
		{
			bool received = false;
			foreach(Component c in go.components.ToArray())
				received |= !c.destroyed && Call(c, message, arg);
			return received;
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach(GameObject go in objects.ToArray())
			{
				if(!go.activeInHierarchy)
					continue;
				foreach(Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if(mb != null && mb.enabled)
						list.Add(mb);
				}
			}
			return list;
		}

		static bool IsLive(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		static void Broadcast(string message)
		{
			foreach(MonoBehaviour mb in Live())
			{
				if(IsLive(mb))
				{
					if(!mb.started)
					{
						mb.started = true;
						Call(mb, "Start", null);
					}
					Call(mb, message, null);
				}
			}
		}

		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if(methods.TryGetValue(key, out found))
				return found;
			for(Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach(MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if(m.Name == name && m.GetParameters().Length <= 1)
					{
						found = m;
						break;
					}
				}
			}
			methods[key] = found;
			return found;
		}

		/// <summary>Calls the named method, of any access level, with arg when it takes one.</summary>
		internal static bool Call(Component c, string name, object arg)
		{
			MethodInfo m = Find(c.GetType(), name);
			if(m == null)
				return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = new object[ps.Length];
			if(ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				args[0] = arg == null ? (pt.IsValueType ? Activator.CreateInstance(pt) : null) : (pt.IsInstanceOfType(arg) ? arg : Convert.ChangeType(arg, pt));
			}
			try
			{
				m.Invoke(c, args);
			}
			catch(TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		internal static void AwakeOne(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if(mb == null || mb.awoken)
				return;
			mb.awoken = true;
			Call(mb, "Awake", null);
		}

		static void AwakeComponents(GameObject go)
		{
			foreach(Component c in go.components.ToArray())
				AwakeOne(c);
		}

		internal static void AwakeTree(GameObject go)
		{
			if(go.isPrefab || building != null || !go.activeInHierarchy)
				return;
			AwakeComponents(go);
			foreach(Transform child in go.transform.children.ToArray())
				AwakeTree(child.gameObject);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine();
			co.routine = routine;
			co.owner = owner;
			if(Step(co))
				coroutines.Add(co);
			return co;
		}

		/// <summary>Runs the routine to its next yield; false when it has ended.</summary>
		static bool Step(Coroutine co)
		{
			if(!co.routine.MoveNext())
				return false;
			co.wait = co.routine.Current;
			if(co.wait is WaitForSeconds)
				((WaitForSeconds)co.wait).until = Time.time + ((WaitForSeconds)co.wait).seconds;
			return true;
		}

		static void StepCoroutines()
		{
			foreach(Coroutine co in coroutines.ToArray())
			{
				if(co.owner.destroyed || !co.owner.gameObject.activeInHierarchy || (co.Ready() && !Step(co)))
					coroutines.Remove(co);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if(obj == null)
				return;
			GameObject go = obj as GameObject;
			if(go == null)
			{
				obj.destroyed = true;
				if(obj is Component)
					((Component)obj).gameObject.components.Remove((Component)obj);
				return;
			}
			foreach(Transform child in go.transform.children.ToArray())
				DestroyNow(child.gameObject);
			go.destroyed = true;
			foreach(Component c in go.components)
				c.destroyed = true;
			if(go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
		}

		/// <summary>
		/// Copies an object: a GameObject with its children and components, fields copied and references
		/// inside the copy pointed at the copies; then Awake.
		/// </summary>
		internal static Object Clone(Object original)
		{
			GameObject source = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if(source == null)
				return CopyFields(original.ShallowCopy(), new Dictionary<object, object>());
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = CloneTree(source, null, map);
			foreach(object o in map.Values)
			{
				if(o is Component && !(o is Transform))
					CopyFields((Object)o, map);
			}
			copy.name = source.name + "(Clone)";
			AwakeTree(copy);
			return original is Component ? (Object)map[original] : copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(source.name);
			map[source] = go;
			go.tag = source.tag;
			go.layer = source.layer;
			go.SetActiveQuiet(source.activeSelf);
			map[source.transform] = go.transform;
			if(parent != null)
				go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach(Component c in source.components)
			{
				if(c is Transform)
					continue;
				Component cc = (Component)c.ShallowCopy();
				cc.gameObject = go;
				MonoBehaviour mb = cc as MonoBehaviour;
				if(mb != null)
					mb.awoken = mb.started = false;
				go.components.Add(cc);
				map[c] = cc;
			}
			foreach(Transform child in source.transform.children)
				CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static Object CopyFields(Object target, Dictionary<object, object> map)
		{
			for(Type t = target.GetType(); t != typeof(Component) && t != typeof(Object); t = t.BaseType)
			{
				foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if(f.FieldType.IsClass && f.FieldType != typeof(string))
						f.SetValue(target, Remap(f.GetValue(target), map));
				}
			}
			return target;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			object mapped;
			if(value == null)
				return null;
			if(map.TryGetValue(value, out mapped))
				return mapped;
			Array array = value as Array;
			if(array != null)
			{
				Array copy = (Array)array.Clone();
				for(int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if(list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach(object o in list)
					copy.Add(Remap(o, map));
				return copy;
			}
			return value;
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object wait;

		internal bool Ready()
		{
			if(wait is WaitForSeconds)
				return Time.time >= ((WaitForSeconds)wait).until;
			// Here any yielded value other than WaitForSeconds resumes on the next frame, so a
			// yielded WWW, WaitForEndOfFrame or nested coroutine does not wait the way it does in
			// Unity.
			return true;
		}
	}
}
