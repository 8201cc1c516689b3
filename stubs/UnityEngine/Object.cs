// Stand-in for the Unity engine: objects, game objects, components and scripts.
// An Object compares equal to null once destroyed. GameObjects live in the scene registry of
// Engine (Engine.cs), which drives their life cycle.
using System;
using System.Collections;
using System.Collections.Generic;

#pragma warning disable 660, 661	// == is Unity's null check; Equals stays reference equality

namespace UnityEngine
{
	/// <summary>
	/// Defines the object, game object and component types: each Object gets a running id and
	/// counts as null once flagged destroyed, and each GameObject keeps a component list headed by
	/// its own Transform. Registration, renaming, cloning, destruction, adding components,
	/// coroutines and invokes are handed to Engine, which owns the scene.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class Object
	{
		static int nextId = 1;
		readonly int id = nextId++;
		string objectName = string.Empty;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value ?? string.Empty; }
		}

		public int GetInstanceID() { return id; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original) { return Engine.Clone(original, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, true, position, rotation); }
		public static void Destroy(Object obj) { Engine.Destroy(obj); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform tr;
		internal bool activeFlag = true;
		internal bool inScene;			// registered in the scene (not a prefab)
		internal LinkedListNode<GameObject> nameNode;
		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool register)
		{
			base.name = name;
			tr = new Transform();
			tr.go = this;
			components.Add(tr);
			if (register)
				Engine.Register(this);
		}

		public override string name
		{
			get { return base.name; }
			set { Engine.Unindex(this); base.name = value; Engine.Index(this); }
		}

		public Transform transform { get { return tr; } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public GUIText guiText { get { return (GUIText)GetComponent(typeof(GUIText)); } }

		public bool activeSelf { get { return activeFlag; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = tr; t != null; t = t.parentTransform)
					if (!t.go.activeFlag) return false;
				return true;
			}
		}
		/// <summary>
		/// This only sets the flag, whereas Unity also calls OnEnable or OnDisable on the object's
		/// scripts when their active state in the hierarchy changes.
		/// </summary>
		public void SetActive(bool value) { activeFlag = value; }

		public Component GetComponent(Type type)
		{
			for (int i = 0; i < components.Count; i++)
				if (type.IsInstanceOfType(components[i]) && !components[i].destroyed)
					return components[i];
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component AddComponent(Type type) { return Engine.AddComponent(this, type); }
		public T AddComponent<T>() where T : Component { return (T)Engine.AddComponent(this, typeof(T)); }

		public static GameObject Find(string name) { return Engine.Find(name); }
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go != null ? go.tr : null; } }
		public Renderer renderer { get { return go != null ? go.renderer : null; } }
		public GUIText guiText { get { return go != null ? go.guiText : null; } }
		public override string name
		{
			get { return go != null ? go.name : base.name; }
			set { if (go != null) go.name = value; else base.name = value; }
		}
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() { return go.GetComponent<T>(); }

		/// <summary>Instantiate: copies this built-in component's data from its original.</summary>
		internal virtual void CopyFrom(Component original, Dictionary<Object, Object> map) { }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
		internal override void CopyFrom(Component original, Dictionary<Object, Object> map)
		{
			isEnabled = ((Behaviour)original).isEnabled;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// Life cycle state kept by Engine
		internal bool awoken, started;
		internal Action updateCall, lateUpdateCall, onGUICall;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A running coroutine; yielding it waits until it ends.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal bool done;
		internal object waitFor;		// what the last yield returned
		internal float resumeAt;		// for WaitForSeconds
		internal int steppedFrame = -1;
		internal Coroutine() { }
	}
}
