// Engine stand-in (UnityEngine): objects, the hierarchy, components, messages and copies, as the engine keeps them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		// A destroyed object equals null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		/// <summary>Removes the object at the end of the frame.</summary>
		public static void Destroy(Object obj) { if (obj != null) Engine.destroyQueue.Add(obj); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Copy(original, position, rotation); }

		// Copies the object (or the object of a component) with its children and components; references
		// inside the copy point at the copy. Given a component, gives the copy's component.
		static Object Copy(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			foreach (Object o in map.Values)
				if (o is Component c && !(c is Transform))
					for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							f.SetValue(c, Remap(f.GetValue(c), map));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Register(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(parent != null ? source.name : source.name + "(Clone)", false);
			map[source] = copy;
			copy.activeSelf = source.activeSelf;
			Transform st = source.transform, ct = copy.transform;
			map[st] = ct;
			ct.localPosition = st.localPosition;
			ct.localRotation = st.localRotation;
			ct.localScale = st.localScale;
			if (parent != null) { ct.parentTransform = parent; parent.children.Add(ct); }
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				var cc = (Component)c.Clone();
				cc.gameObject = copy;
				cc.started = false;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in st.children) CopyTree(child.gameObject, ct, map);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (value is Array a && !a.GetType().GetElementType().IsValueType)
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value is Array v ? v.Clone() : value;
		}

		/// <summary>The loaded, not destroyed objects of that type, active or not.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject g in Engine.objects)
				if (type == typeof(GameObject)) found.Add(g); else found.AddRange(g.GetComponents(type));
			return found.ToArray();
		}

		internal virtual object Clone() { return MemberwiseClone(); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool asset;
		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; }

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool register)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (register) Engine.Register(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return !destroyed && !asset && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
			// Deactivating an object stops the coroutines of the scripts under it.
			if (!value) Engine.coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (!asset && Engine.objects.Contains(this)) Engine.behaviours.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public Component[] GetComponents(Type type) { return components.FindAll(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray(); }

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		/// <summary>Calls the named method on every script of the object; an inactive object gets nothing.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = Engine.FindMethod(c.GetType(), methodName);
				if (m == null) continue;
				ParameterInfo[] ps = m.GetParameters();
				object arg = ps.Length == 0 ? null : value is string s && ps[0].ParameterType != typeof(string) ? Convert.ChangeType(s, ps[0].ParameterType, CultureInfo.InvariantCulture) : value;
				try { m.Invoke(c, ps.Length == 0 ? null : new[] { arg }); }
				catch (TargetInvocationException e) { Engine.Report(e.InnerException); }
			}
		}

		/// <summary>Poses the object at a time of a clip; this stand-in draws nothing, so there is no pose to set.</summary>
		public void SampleAnimation(AnimationClip clip, float time) { }
	}

	public class Component : Object
	{
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Animation animation { get { return gameObject.animation; } }
		public Collider collider { get { return gameObject.collider; } }
		public Camera camera { get { return gameObject.camera; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine now up to its first yield, then once a frame (see Engine.Frame).</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			if (c.Step()) Engine.coroutines.Add(c);
			return c;
		}

		/// <summary>
		/// Stops the routines started by that method's name; the game starts its routines from an
		/// IEnumerator, which this leaves running, as the engine does.
		/// </summary>
		public void StopCoroutine(string methodName) { }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;

		// Runs the routine to its next yield unless it waits on a download; false once it has ended or thrown.
		internal bool Step()
		{
			if (routine.Current is WWW www && !www.isDone) return true;
			try { return routine.MoveNext(); }
			catch (Exception e) { Engine.Report(e); return false; }
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		public Vector3 eulerAngles { get { return localRotation.eulerAngles; } }
		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		/// <summary>The child at that path of names ('/' between them), active or not.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
				if ((t = t.children.Find(c => c.gameObject.name == part)) == null) return null;
			return t;
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
