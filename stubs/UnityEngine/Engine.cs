// Stand-in for the Unity engine: the engine core that the player drives. Not a Unity API.
// It keeps the scene registry (GameObject.Find by name), Instantiate and Destroy, the script life
// cycle (Awake, Start, Update, OnGUI, LateUpdate, coroutines, Invoke, OnMouseDown/Up), the log,
// and the player's hooks (clicks, typed text, opened URLs, quit). Reset starts a new play.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Engine
	{
		sealed class InvokeCall { public MonoBehaviour target; public string method; public float at; }

		static readonly Dictionary<string, LinkedList<GameObject>> byName = new Dictionary<string, LinkedList<GameObject>>();
		static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> awakeQueue = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
		static readonly List<Camera> cameras = new List<Camera>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeCall> invokes = new List<InvokeCall>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static readonly Dictionary<Type, FieldInfo[]> serialized = new Dictionary<Type, FieldInfo[]>();
		static bool loading = true;
		static int destroyedScripts;
		static GameObject mouseDownObject;
		static StreamWriter log;
		static List<GUIControl> controls = new List<GUIControl>();

		/// <summary>Seconds per frame.</summary>
		public static float FrameStep = 1f / 30f;
		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested;
		/// <summary>Called with each URL that Application.OpenURL or ExternalEval opens.</summary>
		public static Action<string> OnOpenURL;
		/// <summary>Every LogError and exception of this play.</summary>
		public static readonly List<string> Errors = new List<string>();
		/// <summary>The next frame whose mouse button 0 goes down sends OnMouseDown to this
		/// object, and OnMouseUp when the button comes up (the player's cube click).</summary>
		public static GameObject MouseTarget;
		/// <summary>The controls drawn in the last frame, in drawing order.</summary>
		public static IList<GUIControl> Controls { get { return controls; } }

		/// <summary>Clears the scene, time, input, GUI state and hooks: a new play can start.
		/// Objects made after this are the scene: their scripts wait for StartScene.</summary>
		public static void Reset()
		{
			byName.Clear(); scripts.Clear(); awakeQueue.Clear(); startQueue.Clear();
			cameras.Clear(); coroutines.Clear(); invokes.Clear();
			loading = true;
			destroyedScripts = 0;
			mouseDownObject = MouseTarget = null;
			QuitRequested = false;
			OnOpenURL = null;
			Errors.Clear();
			LogPath = null;
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0f;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			Input.Reset();
			Event.current = new Event();
			GUI.Reset();
			controls = new List<GUIControl>();
			Screen.width = 1024; Screen.height = 768; Screen.fullScreen = false;
			GUIUtility.systemCopyBuffer = string.Empty;
			Random.seed = Environment.TickCount;
		}

		// ---------------------------------------------------------------- log

		/// <summary>The log file (rewritten); null keeps no log.</summary>
		public static string LogPath
		{
			get { return log == null ? null : ((FileStream)log.BaseStream).Name; }
			set
			{
				if (log != null) { log.Dispose(); log = null; }
				if (!string.IsNullOrEmpty(value))
					log = new StreamWriter(value, false);
			}
		}

		public static void FlushLog() { if (log != null) log.Flush(); }

		internal static void WriteLog(string prefix, object message)
		{
			string text = (prefix ?? string.Empty) + (message == null ? "Null" : message.ToString());
			if (log != null) log.WriteLine(text);
			if (prefix == "Error: ")
			{
				Errors.Add(text);
				Console.Error.WriteLine(text);
			}
		}

		internal static void UrlOpened(string url)
		{
			WriteLog("OpenURL: ", url);
			if (OnOpenURL != null) OnOpenURL(url);
		}

		// ---------------------------------------------------------------- player input

		/// <summary>A click at a GUI point (pixels, y down from the top) for the next frame, taken
		/// by the first enabled button or toggle there; with a text, by the first one with that text.</summary>
		public static void Click(Vector2 guiPoint, string text = null) { GUI.click = guiPoint; GUI.clickText = text; }

		/// <summary>Text typed into the first TextField drawn after the label text in the next frame.</summary>
		public static void Type(string label, string text) { GUI.typeLabel = label; GUI.typeText = text ?? string.Empty; }

		// ---------------------------------------------------------------- registry

		internal static void Register(GameObject go)
		{
			go.inScene = true;
			Index(go);
		}

		internal static void Index(GameObject go)
		{
			if (!go.inScene || go.destroyed || go.nameNode != null) return;
			LinkedList<GameObject> list;
			if (!byName.TryGetValue(go.name, out list))
				byName[go.name] = list = new LinkedList<GameObject>();
			go.nameNode = list.AddLast(go);
		}

		internal static void Unindex(GameObject go)
		{
			if (go.nameNode == null) return;
			go.nameNode.List.Remove(go.nameNode);
			go.nameNode = null;
		}

		internal static GameObject Find(string name)
		{
			LinkedList<GameObject> list;
			// Only whole names match here. Unity's GameObject.Find reads a name containing '/' as
			// a path through the hierarchy, and this stub does not.
			if (name != null && byName.TryGetValue(name, out list))
				foreach (GameObject go in list)
					if (go.activeInHierarchy) return go;
			return null;
		}

		internal static Camera MainCamera()
		{
			foreach (Camera c in cameras)
				if (!c.destroyed && c.enabled && c.go.activeInHierarchy && c.go.tag == "MainCamera")
					return c;
			return null;
		}

		/// <summary>Takes an object and its children out of the scene: a prefab that Find does
		/// not see and that gets no life cycle calls, only a source for Instantiate.</summary>
		public static void MakePrefab(GameObject go)
		{
			Unindex(go);
			go.inScene = false;
			foreach (Component c in go.components)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null) { scripts.Remove(mb); awakeQueue.Remove(mb); startQueue.Remove(mb); StopCoroutines(mb); }
				Camera cam = c as Camera;
				if (cam != null) cameras.Remove(cam);
			}
			foreach (Transform child in go.tr.children)
				MakePrefab(child.go);
		}

		// ---------------------------------------------------------------- components and messages

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == typeof(Transform)) return go.tr;
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = go;
			go.components.Add(c);
			if (go.inScene)
			{
				List<MonoBehaviour> added = new List<MonoBehaviour>();
				Attach(c, added);
				AwakeAll(added);
			}
			return c;
		}

		static void Attach(Component c, List<MonoBehaviour> added)
		{
			Camera cam = c as Camera;
			if (cam != null) cameras.Add(cam);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			mb.updateCall = Bind(mb, "Update");
			mb.lateUpdateCall = Bind(mb, "LateUpdate");
			mb.onGUICall = Bind(mb, "OnGUI");
			scripts.Add(mb);
			added.Add(mb);
		}

		/// <summary>While the scene loads, Awake waits for StartScene; later it runs at once.</summary>
		static void AwakeAll(List<MonoBehaviour> added)
		{
			if (loading) { awakeQueue.AddRange(added); return; }
			foreach (MonoBehaviour mb in added)
				if (!mb.destroyed && mb.go.activeInHierarchy)
					DoAwake(mb);
		}

		static void DoAwake(MonoBehaviour mb)
		{
			if (mb.awoken) return;
			mb.awoken = true;
			// Only Awake is sent here. Unity follows Awake with OnEnable on an enabled script and
			// sends OnDisable when a script is disabled or destroyed, but this stub never calls
			// either.
			Call(mb, "Awake", null);
			startQueue.Add(mb);
		}

		static MethodInfo Message(Type type, string name)
		{
			MethodInfo m;
			if (messages.TryGetValue((type, name), out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (candidate.Name == name && candidate.GetParameters().Length <= 1 && !candidate.IsGenericMethodDefinition
						&& (m == null || candidate.GetParameters().Length == 0))
						m = candidate;
			messages[(type, name)] = m;
			return m;
		}

		static Action Bind(MonoBehaviour mb, string name)
		{
			MethodInfo m = Message(mb.GetType(), name);
			if (m == null || m.ReturnType != typeof(void) || m.GetParameters().Length != 0) return null;
			return (Action)Delegate.CreateDelegate(typeof(Action), mb, m);
		}

		/// <summary>Calls a message by name (any access level); an IEnumerator result runs as a coroutine.</summary>
		static void Call(MonoBehaviour mb, string name, object value)
		{
			MethodInfo m = Message(mb.GetType(), name);
			if (m == null) return;
			try
			{
				object result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new object[] { value });
				IEnumerator routine = result as IEnumerator;
				if (routine != null) StartCoroutine(mb, routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
		}

		internal static void SendMessage(GameObject go, string name, object value)
		{
			// A message that no script has is skipped silently here. Unity's SendMessage, with its
			// default RequireReceiver option, logs an error instead.
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed)
					Call(mb, name, value);
			}
		}

		static void Safe(Action action)
		{
			try { action(); }
			catch (Exception e) { Debug.LogException(e); }
		}

		// ---------------------------------------------------------------- life cycle

		/// <summary>The scene is built: Awake on every script in the order added, then Start.</summary>
		public static void StartScene()
		{
			loading = false;
			List<MonoBehaviour> queue = new List<MonoBehaviour>(awakeQueue);
			awakeQueue.Clear();
			foreach (MonoBehaviour mb in queue)
				if (!mb.destroyed && mb.go.inScene && mb.go.activeInHierarchy)
					DoAwake(mb);
			RunStarts();
		}

		static void RunStarts()
		{
			if (startQueue.Count == 0) return;
			List<MonoBehaviour> queue = new List<MonoBehaviour>(startQueue);
			startQueue.Clear();
			foreach (MonoBehaviour mb in queue)
			{
				if (mb.destroyed || mb.started) continue;
				if (!mb.enabled || !mb.go.activeInHierarchy) { startQueue.Add(mb); continue; }
				mb.started = true;
				Call(mb, "Start", null);
			}
		}

		static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.started && mb.enabled && mb.go.activeInHierarchy; }

		/// <summary>One frame: time advances by FrameStep; then Start for new scripts, the mouse
		/// messages, Update, coroutines, Invoke, OnGUI (recorded in Controls), LateUpdate.</summary>
		public static void Frame()
		{
			int i, count;
			Time.frameCount++;
			Time.deltaTime = FrameStep * Time.timeScale;
			Time.time += Time.deltaTime;
			// In this stub realtimeSinceStartup advances by FrameStep each frame, unlike Unity,
			// where it follows wall-clock time. timeScale does not affect it in either.
			Time.realtimeSinceStartup += FrameStep;

			RunStarts();

			// Unity finds the OnMouseDown object by casting a ray from the mouse position against
			// colliders. This stub casts no ray: the message goes to whatever MouseTarget holds,
			// and the mouse position plays no part.
			if (Input.GetMouseButtonDown(0) && MouseTarget)
			{
				mouseDownObject = MouseTarget;
				SendMessage(MouseTarget, "OnMouseDown", null);
			}
			MouseTarget = null;
			if (Input.GetMouseButtonUp(0) && mouseDownObject)
				SendMessage(mouseDownObject, "OnMouseUp", null);
			if (!Input.GetMouseButton(0))
				mouseDownObject = null;

			count = scripts.Count;
			for (i = 0; i < count; i++)
				if (scripts[i].updateCall != null && Live(scripts[i]))
					Safe(scripts[i].updateCall);

			StepCoroutines();
			RunInvokes();

			// OnGUI runs once per frame here, before LateUpdate. Unity calls it after LateUpdate,
			// during rendering, and usually several times per frame, once for each GUI event such
			// as Layout and Repaint.
			GUI.BeginFrame();
			count = scripts.Count;
			for (i = 0; i < count; i++)
				if (scripts[i].onGUICall != null && Live(scripts[i]))
				{
					GUI.enabled = true;
					Safe(scripts[i].onGUICall);
				}
			controls = GUI.drawn;
			GUI.EndFrame();
			Event.current = new Event();

			count = scripts.Count;
			for (i = 0; i < count; i++)
				if (scripts[i].lateUpdateCall != null && Live(scripts[i]))
					Safe(scripts[i].lateUpdateCall);

			Input.EndFrame();
			if (destroyedScripts > 0)
			{
				scripts.RemoveAll(s => s.destroyed);
				destroyedScripts = 0;
			}
		}

		// ---------------------------------------------------------------- coroutines and Invoke

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			Coroutine c = new Coroutine { routine = routine, owner = owner };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner == (object)owner) c.done = true;
		}

		static void Step(Coroutine c)
		{
			bool more;
			c.steppedFrame = Time.frameCount;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more) { Finish(c); return; }
			c.waitFor = c.routine.Current;
			WaitForSeconds wait = c.waitFor as WaitForSeconds;
			if (wait != null) c.resumeAt = Time.time + wait.seconds;
		}

		/// <summary>A coroutine that waits for the one ending resumes at once.</summary>
		static void Finish(Coroutine c)
		{
			c.done = true;
			c.waitFor = null;
			foreach (Coroutine other in coroutines.ToArray())
				if (!other.done && other.waitFor == (object)c)
					Step(other);
		}

		static bool Ready(Coroutine c)
		{
			object w = c.waitFor;
			if (w == null) return true;
			if (w is WaitForSeconds) return Time.time >= c.resumeAt;
			if (w is WWW) return ((WWW)w).isDone;
			if (w is Coroutine) return ((Coroutine)w).done;
			// Here any other yielded value, such as WaitForEndOfFrame or WaitForFixedUpdate,
			// resumes at the next frame's coroutine step. Unity resumes it at the point that value
			// waits for.
			return true;
		}

		static void StepCoroutines()
		{
			int count = coroutines.Count;
			for (int i = 0; i < count && i < coroutines.Count; i++)
			{
				Coroutine c = coroutines[i];
				if (c.done || c.steppedFrame == Time.frameCount) continue;
				if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.done = true; continue; }
				if (Ready(c)) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void Invoke(MonoBehaviour target, string method, float delay)
		{
			invokes.Add(new InvokeCall { target = target, method = method, at = Time.time + delay });
		}

		static void RunInvokes()
		{
			for (int i = 0; i < invokes.Count;)
			{
				InvokeCall v = invokes[i];
				if (v.at > Time.time) { i++; continue; }
				invokes.RemoveAt(i);
				if (v.target)
				{
					if (Message(v.target.GetType(), v.method) == null)
						Debug.LogError("Trying to Invoke method: " + v.target.GetType().Name + "." + v.method + " couldn't be called.");
					else
						Call(v.target, v.method, null);
				}
			}
		}

		// ---------------------------------------------------------------- Destroy

		/// <summary>Destroys at once: the object compares equal to null and Find no longer sees it.</summary>
		internal static void Destroy(Object obj)
		{
			// Unity's Destroy puts off the actual destruction until after the current Update loop.
			// This stub destroys the object and its children within the call, so code later in the
			// same frame already sees them gone.
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				DestroyTree(go);
				if (go.tr.parentTransform != null)
					go.tr.parentTransform.children.Remove(go.tr);
				return;
			}
			if (obj is Transform)
			{
				Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
				return;
			}
			Component c = obj as Component;
			if (c != null)
			{
				DestroyComponent(c);
				c.go.components.Remove(c);
				return;
			}
			obj.destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.tr.children.ToArray())
				DestroyTree(child.go);
			foreach (Component c in go.components.ToArray())
				DestroyComponent(c);
			Unindex(go);
			go.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (mb.awoken) Call(mb, "OnDestroy", null);
				destroyedScripts++;
			}
			Camera cam = c as Camera;
			if (cam != null) cameras.Remove(cam);
			c.destroyed = true;
		}

		// ---------------------------------------------------------------- Instantiate

		/// <summary>Copies a game object with its children and components. Scripts get their
		/// public and [SerializeField] fields copied as Unity serializes them, references into
		/// the copied hierarchy pointing at the copies. Awake runs at once, Start next frame.</summary>
		internal static Object Clone(Object original, bool hasPose, Vector3 position, Quaternion rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject;
			if (src == null && original is Component) src = ((Component)original).go;
			if (src == null)
			{
				if (original is Material) return new Material((Material)original) { name = original.name + "(Clone)" };
				if (original is Texture2D) return new Texture2D(((Texture2D)original).width, ((Texture2D)original).height) { name = original.name + "(Clone)" };
				// Unity can instantiate any Object, such as a ScriptableObject. This stub copies
				// only materials and textures, and a copied texture keeps just its size and gets
				// the default format. Any other type throws.
				throw new ArgumentException("Cannot instantiate " + original.GetType().Name);
			}

			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(src, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				Component from = pair.Key as Component;
				if (from == null) continue;
				Component to = (Component)pair.Value;
				if (from is MonoBehaviour)
				{
					((Behaviour)to).enabled = ((Behaviour)from).enabled;
					CopyFields(from, to, from.GetType(), map);
				}
				else
					to.CopyFrom(from, map);
			}
			root.name = src.name + "(Clone)";
			if (hasPose)
			{
				root.tr.localPosition = position;
				root.tr.localRotation = rotation;
			}
			else
			{
				root.tr.localPosition = src.tr.position;
				root.tr.localRotation = src.tr.rotation;
				root.tr.localScale = src.tr.lossyScale;
			}

			List<MonoBehaviour> added = new List<MonoBehaviour>();
			RegisterTree(root, added);
			AwakeAll(added);
			return original is Component ? map[original] : root;
		}

		static GameObject CloneTree(GameObject src, GameObject parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name, false);
			go.layer = src.layer;
			go.tag = src.tag;
			go.activeFlag = src.activeFlag;
			map[src] = go;
			map[src.tr] = go.tr;
			go.tr.CopyFrom(src.tr, map);
			if (parent != null) go.tr.AttachLocal(parent.tr);
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.go = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.tr.children)
				if (!child.destroyed) CloneTree(child.go, go, map);
			return go;
		}

		static void RegisterTree(GameObject go, List<MonoBehaviour> added)
		{
			Register(go);
			foreach (Component c in go.components)
				Attach(c, added);
			foreach (Transform child in go.tr.children)
				RegisterTree(child.go, added);
		}

		static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields(type))
				f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, map, 0));
		}

		static FieldInfo[] SerializedFields(Type type)
		{
			FieldInfo[] fields;
			if (serialized.TryGetValue(type, out fields)) return fields;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
#pragma warning disable SYSLIB0050	// [NonSerialized] is how the scripts mark fields Unity skips
					if (!f.IsInitOnly && !f.IsLiteral && !f.IsNotSerialized
#pragma warning restore SYSLIB0050
						&& (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
						&& Serializable(f.FieldType, true))
						list.Add(f);
			return serialized[type] = list.ToArray();
		}

		static bool Serializable(Type t, bool collections)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return collections && t.GetArrayRank() == 1 && Serializable(t.GetElementType(), false);
			if (t.IsGenericType)
				return collections && t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0], false);
			if (t.IsAbstract || t.IsInterface || t.IsPointer) return false;
			string ns = t.Namespace ?? string.Empty;
			if (ns == "UnityEngine") return t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false);
			if (ns == "System" || ns.StartsWith("System.")) return false;
			return t.IsDefined(typeof(SerializableAttribute), false);
		}

		/// <summary>As Unity's serialization: a null string, array or list comes back empty, a null
		/// serializable class as a new instance; object references are remapped into the copy.</summary>
		static object CopyValue(object value, Type t, Dictionary<Object, Object> map, int depth)
		{
			if (typeof(Object).IsAssignableFrom(t))
			{
				Object o = value as Object, copy;
				return o != null && map.TryGetValue(o, out copy) ? copy : value;
			}
			if (t == typeof(string)) return value ?? string.Empty;
			if (t.IsValueType) return value;
			if (t.IsArray)
			{
				Type et = t.GetElementType();
				Array src = value as Array;
				if (src == null) return Array.CreateInstance(et, 0);
				if (et.IsValueType) return src.Clone();
				Array dst = Array.CreateInstance(et, src.Length);
				for (int i = 0; i < src.Length; i++)
					dst.SetValue(CopyValue(src.GetValue(i), et, map, depth + 1), i);
				return dst;
			}
			if (t.IsGenericType)
			{
				Type et = t.GetGenericArguments()[0];
				IList dst = (IList)Activator.CreateInstance(t);
				if (value != null)
					foreach (object item in (IList)value)
						dst.Add(CopyValue(item, et, map, depth + 1));
				return dst;
			}
			if (depth > 7) return null;
			object instance;
			try { instance = Activator.CreateInstance(t, true); }
			catch (MissingMethodException) { instance = RuntimeHelpers.GetUninitializedObject(t); }
			if (value != null)
				foreach (FieldInfo f in SerializedFields(t))
					f.SetValue(instance, CopyValue(f.GetValue(value), f.FieldType, map, depth + 1));
			return instance;
		}
	}
}
