// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
// It keeps the scene graph and calls the scripts' messages; it renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_destroyed;
		internal bool m_keep;
		private string m_name;
		// a component's name is its game object's
		public string name
		{
			get { return this is Component c && c.m_gameObject is GameObject g ? g.m_name : m_name; }
			set { if (this is Component c && c.m_gameObject is GameObject g) g.m_name = value; else m_name = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.m_destroyed, bNull = ReferenceEquals(b, null) || b.m_destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object p_obj) { return p_obj != null; }
		public override string ToString() { return name; }

		public static void Destroy(Object p_obj) { Destroy(p_obj, 0f); }
		public static void Destroy(Object p_obj, float p_delay)
		{
			if (p_obj != null) Engine.s_destroyQueue.Add(new KeyValuePair<Object, float>(p_obj, Time.time + p_delay));
		}
		public static void DontDestroyOnLoad(Object p_obj)
		{
			GameObject go = p_obj as GameObject ?? (p_obj as Component)?.gameObject;
			if (go != null) go.m_keep = true;
		}
		public static Object Instantiate(Object p_original) { return Instantiate(p_original, Vector3.zero, Quaternion.identity, false); }
		public static Object Instantiate(Object p_original, Vector3 p_position, Quaternion p_rotation) { return Instantiate(p_original, p_position, p_rotation, true); }

		/// <summary>
		/// Builds a fresh object from the source's prefab builder, or an empty GameObject when it
		/// has none, so the source's own components and children are not copied as Unity copies
		/// them. Anything but a GameObject throws here, where Unity also clones components. The
		/// overload without a position leaves the copy at the origin, not at the original's place.
		/// </summary>
		private static Object Instantiate(Object p_original, Vector3 p_position, Quaternion p_rotation, bool p_place)
		{
			GameObject source = p_original as GameObject;
			if (source == null) throw new ArgumentException("Instantiate: not a GameObject: " + p_original);
			GameObject copy = Engine.Build(() => source.m_prefabBuilder != null ? source.m_prefabBuilder() : new GameObject());
			copy.name = source.name + "(Clone)";
			if (p_place) { copy.transform.position = p_position; copy.transform.rotation = p_rotation; }
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		internal bool m_isAsset;
		internal Func<GameObject> m_prefabBuilder;
		private Transform m_transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string p_name, params Type[] p_components)
		{
			name = p_name;
			m_isAsset = Engine.s_buildingAsset;
			if (!m_isAsset) Engine.s_objects.Add(this);
			m_transform = new Transform();
			Attach(m_transform);
			foreach (Type t in p_components) AddComponent(t);
		}

		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public int layer { get; set; }
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get { return m_activeSelf; } }
		public bool activeInHierarchy
		{
			get { return m_activeSelf && !m_destroyed && (m_transform.m_parent == null || m_transform.m_parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool p_value)
		{
			if (m_activeSelf == p_value) return;
			List<Behaviour> before = Engine.LiveBehaviours(this);
			m_activeSelf = p_value;
			List<Behaviour> after = Engine.LiveBehaviours(this);
			foreach (Behaviour b in before) if (!after.Contains(b)) Engine.Disable(b);
			foreach (Behaviour b in after) if (!before.Contains(b)) Engine.Enable(b);
		}
		public void SetActiveRecursively(bool p_value)
		{
			foreach (Transform child in transform.m_children.ToArray()) child.gameObject.SetActiveRecursively(p_value);
			SetActive(p_value);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string p_className)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(p_className);
				if (t != null && typeof(Component).IsAssignableFrom(t)) return AddComponent(t);
			}
			Debug.LogWarning("AddComponent: no script named " + p_className);
			return null;
		}
		public Component AddComponent(Type p_type)
		{
			Component c = (Component)Activator.CreateInstance(p_type);
			Attach(c);
			if (c is Behaviour) Engine.Added((Behaviour)c);
			return c;
		}
		private void Attach(Component p_component)
		{
			p_component.m_gameObject = this;
			m_components.Add(p_component);
		}

		public Component GetComponent(Type p_type)
		{
			foreach (Component c in m_components) if (!c.m_destroyed && p_type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public IEnumerable<Component> Components { get { return m_components.ToArray(); } }

		/// <summary>
		/// Compares the whole name only, so a name with '/' finds nothing here, unlike Unity, which
		/// walks such a name as a hierarchy path.
		/// </summary>
		public static GameObject Find(string p_name)
		{
			foreach (GameObject go in Engine.s_objects.ToArray())
				if (go.name == p_name && go.activeInHierarchy) return go;
			return null;
		}
		/// <summary>
		/// A tag that no object carries gives null here, and so does an undefined tag; Unity throws
		/// when the tag is not defined.
		/// </summary>
		public static GameObject FindWithTag(string p_tag)
		{
			foreach (GameObject go in Engine.s_objects.ToArray())
				if (go.tag == p_tag && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string p_tag) { return FindWithTag(p_tag); }
		public static GameObject CreatePrimitive(PrimitiveType p_type)
		{
			GameObject go = new GameObject(p_type.ToString());
			go.AddComponent<Renderer>();
			go.AddComponent<Collider>();
			return go;
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;
		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }
		public Renderer renderer { get { return m_gameObject.renderer; } }
		public Rigidbody rigidbody { get { return m_gameObject.rigidbody; } }
		public Collider collider { get { return m_gameObject.collider; } }
		public Light light { get { return m_gameObject.light; } }
		public Animation animation { get { return m_gameObject.animation; } }
		public AudioSource audio { get { return m_gameObject.audio; } }
		public Camera camera { get { return m_gameObject.camera; } }
		public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }
		public Component GetComponent(Type p_type) { return m_gameObject.GetComponent(p_type); }
		public T GetComponent<T>() where T : Component { return m_gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;
		internal bool m_awoken, m_started, m_live;
		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				bool was = m_live;
				m_enabled = value;
				if (was && !value) Engine.Disable(this);
				else if (!was && value && m_gameObject.activeInHierarchy && !Engine.Deferred(this)) Engine.Enable(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Engine.Routine> m_routines = new List<Engine.Routine>();

		public void StartCoroutine(IEnumerator p_routine)
		{
			Engine.Routine r = new Engine.Routine(this, p_routine);
			m_routines.Add(r);
			r.Step();
		}
		public void StopAllCoroutines() { foreach (Engine.Routine r in m_routines) r.done = true; m_routines.Clear(); }
		public static void print(object p_message) { Debug.Log(p_message); }
	}

	public class Transform : Component
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		private Vector3 m_localPosition;
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
		/// <summary>
		/// Adds only the parent's position and ignores the parent's rotation and scale, which Unity
		/// applies. Rotation is likewise kept per transform and is not combined with the parent's.
		/// </summary>
		public Vector3 position
		{
			get { return m_parent == null ? m_localPosition : m_parent.position + m_localPosition; }
			set { m_localPosition = m_parent == null ? value : value - m_parent.position; }
		}
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				Vector3 world = position;
				if (m_parent != null) m_parent.m_children.Remove(this);
				m_parent = value;
				if (value != null) value.m_children.Add(this);
				position = world;
			}
		}
		/// <summary>
		/// Moves along world axes, unlike Unity, whose Translate defaults to the object's own axes
		/// and follows its rotation.
		/// </summary>
		public void Translate(Vector3 p_move) { position = position + p_move; }
		public Transform Find(string p_name)
		{
			Transform current = this;
			foreach (string part in p_name.Split('/'))
			{
				current = current.m_children.Find(c => c.gameObject.name == part && !c.m_destroyed);
				if (current == null) return null;
			}
			return current;
		}
		public Transform FindChild(string p_name) { return Find(p_name); }
	}
}
