// Stand-in for Unity's player: the one scene, the player loop on a simulated clock, coroutines,
// messages by reflection, trigger overlaps, level loading, and the calls by which a host (the example
// or a test) delivers clicks, hover, drags and quitting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public static partial class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static readonly HashSet<Tuple<Collider, Collider>> overlaps = new HashSet<Tuple<Collider, Collider>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static GameObject hovered;
		static bool inFrame;
		internal static string levelToLoad;

		/// <summary>Builds the scene of a level that the game loads (Application.LoadLevel); null: the level is only announced.</summary>
		public static Action<string> LevelLoader;

		/// <summary>Empties the scene and the engine's static state.</summary>
		public static void Reset()
		{
			objects.Clear(); coroutines.Clear(); toDestroy.Clear(); overlaps.Clear();
			hovered = null; levelToLoad = null; LevelLoader = null;
			Time.time = 0; Time.deltaTime = 0;
			Input.Reset(); GUI.Reset(); Application.Reset();
		}

		/// <summary>Marks an object as an asset (a prefab): out of the scene, only its clones live.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform>()) objects.Remove(t.gameObject);
			return go;
		}

		/// <summary>Runs one frame of the player loop.</summary>
		public static void Step(float deltaTime = 0.02f)
		{
			inFrame = true;
			Time.deltaTime = deltaTime; Time.time += deltaTime;
			foreach (GameObject go in Live().Where(g => g.activeInHierarchy)) AwakeAll(go);
			foreach (MonoBehaviour mb in Running())
				if (!mb.started) { mb.started = true; Invoke(mb, "Start", null); }
			// FixedUpdate runs exactly once per Step whatever deltaTime is, whereas Unity may run
			// it zero or several times a frame on its fixed timestep.
			Broadcast("FixedUpdate");
			// Trigger messages need no Rigidbody here and compare axis-aligned bounds only,
			// whereas Unity needs a Rigidbody on one of the pair and uses the collider shapes.
			Triggers();
			Broadcast("Update");
			foreach (Coroutine c in coroutines.ToArray()) Advance(c);
			coroutines.RemoveAll(c => c.done);
			Broadcast("LateUpdate");
			GUI.BeginFrame();
			// OnGUI is called once per frame, with a Repaint event, whereas Unity calls it several
			// times a frame, for Layout, Repaint and each input event.
			foreach (MonoBehaviour mb in Running()) if (mb.enabled) { GUI.BeginBehaviour(); Invoke(mb, "OnGUI", null); }
			GUI.EndFrame();
			inFrame = false;
			EndOfFrame();
			Input.EndFrame();
		}

		/// <summary>Runs frames for the given simulated time.</summary>
		public static void Run(float seconds, float deltaTime = 0.02f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += deltaTime) Step(deltaTime);
		}

		/// <summary>A click on the object's collider.</summary>
		public static void Click(GameObject go) { Send(go, "OnMouseDown", null); }

		/// <summary>The mouse comes over the object (null: over nothing).</summary>
		public static void Hover(GameObject go)
		{
			// Only OnMouseEnter and OnMouseExit are sent, and no collider is needed, whereas Unity
			// needs a collider and also sends OnMouseOver every frame the mouse stays over it.
			if (hovered == go) return;
			if (hovered) Send(hovered, "OnMouseExit", null);
			hovered = go;
			if (go) Send(go, "OnMouseEnter", null);
		}

		/// <summary>A drag on the object: begin and first move; EndDrag ends it.</summary>
		public static void BeginDrag(GameObject go)
		{
			// A single OnDrag follows the begin and no pointer data is filled in, whereas Unity
			// sends OnDrag on each pointer move.
			foreach (IBeginDragHandler h in go.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(new PointerEventData());
			foreach (IDragHandler h in go.GetComponents<IDragHandler>()) h.OnDrag(new PointerEventData());
		}
		public static void EndDrag(GameObject go)
		{
			foreach (IEndDragHandler h in go.GetComponents<IEndDragHandler>()) h.OnEndDrag(new PointerEventData());
		}

		/// <summary>The application quits.</summary>
		public static void Quit() { foreach (MonoBehaviour mb in Running()) Invoke(mb, "OnApplicationQuit", null); }

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed).ToArray(); }

		static IEnumerable<MonoBehaviour> Running()
		{
			return Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray())
				.Where(mb => !mb.destroyed && mb.awoken).ToArray();
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour mb in Running())
				if (mb.enabled && mb.started && !mb.destroyed && mb.gameObject.activeInHierarchy) Invoke(mb, message, null);
		}

		static void Send(GameObject go, string message, object arg)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
				if (!mb.destroyed) Invoke(mb, message, arg == null ? null : new[] { arg });
		}

		internal static void AwakeAll(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) Wake(c);
			foreach (Transform child in go.transform) AwakeAll(child.gameObject);
		}

		internal static void Wake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awoken || mb.destroyed || !objects.Contains(c.gameObject)) return;
			if (!inFrame && !cloning) return; // a scene being built by the host: Awake at the next frame, once its fields are set
			mb.awoken = true;
			Invoke(mb, "Awake", null);
		}

		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			string key = type.FullName + "." + name + "/" + args;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == args);
				methods[key] = m;
			}
			return m;
		}

		// Calls a message by name on one behaviour; a method returning IEnumerator runs as a coroutine.
		internal static bool Invoke(MonoBehaviour mb, string name, object[] args)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, args == null ? 0 : args.Length)
				?? (args != null && args.Length == 1 ? FindMethod(mb.GetType(), name, 0) : null);
			if (m == null) return false;
			object result;
			try { result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return true; }
			if (result is IEnumerator) StartCoroutine(mb, (IEnumerator)result);
			return true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			if (c.done) return;
			if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; return; }
			if (Time.time < c.resumeAt - 1e-5f || (c.waitFor != null && !c.waitFor.done)) return;
			c.waitFor = null;
			while (c.stack.Count > 0)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); c.done = true; return; }
				if (!more) { c.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				if (y is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is Coroutine) c.waitFor = (Coroutine)y;
				return;
			}
			c.done = true;
		}

		// Colliders that come to overlap a trigger collider: Enter, each frame Stay, then Exit, to both objects.
		static void Triggers()
		{
			Collider[] all = Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>())
				.Where(c => c.enabled && !c.destroyed).ToArray();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			foreach (Collider a in all.Where(c => c.isTrigger))
				foreach (Collider b in all)
					if (a.gameObject != b.gameObject && (!b.isTrigger || a.GetHashCode() < b.GetHashCode()) && a.bounds.Intersects(b.bounds))
						now.Add(Tuple.Create(a, b));
			foreach (var p in now)
			{
				string m = overlaps.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter";
				Send(p.Item1.gameObject, m, p.Item2);
				Send(p.Item2.gameObject, m, p.Item1);
			}
			foreach (var p in overlaps.Where(p => !now.Contains(p)).ToArray())
			{
				if (p.Item1.gameObject) Send(p.Item1.gameObject, "OnTriggerExit", p.Item2);
				if (p.Item2.gameObject) Send(p.Item2.gameObject, "OnTriggerExit", p.Item1);
			}
			overlaps.Clear();
			overlaps.UnionWith(now);
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (obj) toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void EndOfFrame()
		{
			foreach (var d in toDestroy.Where(d => d.Value <= Time.time + 1e-5f).ToArray())
			{
				toDestroy.Remove(d);
				DestroyNow(d.Key);
			}
			if (levelToLoad != null)
			{
				string level = levelToLoad;
				levelToLoad = null;
				foreach (GameObject go in Live().Where(g => g.transform.parent == null)) DestroyNow(go);
				coroutines.RemoveAll(c => c.owner.destroyed);
				Application.loadedLevelName = level;
				if (LevelLoader != null) LevelLoader(level);
				else Debug.Log("Level loaded: " + level);
			}
		}

		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) if (mb.awoken && !mb.destroyed) Invoke(mb, "OnDestroy", null);
				foreach (Component c in go.components) c.destroyed = true;
				go.destroyed = true;
				objects.Remove(go);
			}
			else
			{
				obj.destroyed = true;
				if (obj is Component) ((Component)obj).gameObject.components.Remove((Component)obj);
			}
		}

		static bool cloning;

		internal static Object Clone(Object original, Action<Transform> place)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool outer = cloning;
			GameObject copy = CloneTree(source, map);
			copy.name = source.name + "(Clone)";
			copy.transform.parent = null;
			copy.transform.localPosition = source.transform.position;
			copy.transform.localRotation = source.transform.rotation;
			if (place != null) place(copy.transform);
			foreach (Component c in map.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c);
						Object mapped;
						if (v is Object && map.TryGetValue((Object)v, out mapped)) f.SetValue(c, mapped);
						else if (v is Object[])
						{
							Object[] arr = (Object[])((Object[])v).Clone();
							for (int i = 0; i < arr.Length; i++) if (arr[i] != null && map.TryGetValue(arr[i], out mapped)) arr[i] = mapped;
							f.SetValue(c, arr);
						}
					}
			cloning = true;
			AwakeAll(copy);
			cloning = outer;
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag };
			copy.activeSelfValue = source.activeSelfValue;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component cc = (Component)c.ShallowCopy();
				cc.gameObject = copy;
				if (cc is MonoBehaviour) ((MonoBehaviour)cc).awoken = ((MonoBehaviour)cc).started = false;
				cc.OnCloned();
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform)
			{
				GameObject cc = CloneTree(child.gameObject, map);
				Vector3 lp = cc.transform.localPosition; Quaternion lr = cc.transform.localRotation;
				cc.transform.parent = copy.transform;
				cc.transform.localPosition = lp; cc.transform.localRotation = lr;
			}
			return copy;
		}
	}
}
