// Stand-in for the Unity engine, which these machines lack: Object, GameObject and the component
// classes with only the members that the game's scripts call. Engine.cs runs their messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Takes effect at the end of the frame; until then the object can still be read.
		/// </summary>
		public static void Destroy (Object obj)
		{
			Engine.QueueDestroy ((GameObject)obj);
		}

		/// <summary>
		/// Copies a GameObject with its children and components; references inside the copied
		/// hierarchy point at the copies.
		/// </summary>
		public static T Instantiate<T> (T original) where T : Object
		{
			return (T)(Object)Engine.Clone ((GameObject)(Object)original);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component> ();
		internal bool m_bActive = true;
		internal bool m_bDestroyed;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			Engine.Register (this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get { return m_bActive; } }

		public bool activeInHierarchy {
			get { return m_bActive && !m_bDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (m_bActive == value)
				return;
			bool wasActive = activeInHierarchy;
			m_bActive = value;
			if (wasActive != activeInHierarchy)
				Engine.ActiveChanged (this, !wasActive);
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in m_Components)
				if (c is T found)
					return found;
			return default (T);
		}

		public T AddComponent<T> () where T : Component
		{
			T c = (T)Activator.CreateInstance (typeof(T), true);
			Attach (c);
			Engine.Added (c);
			return c;
		}

		/// <summary>
		/// Calls the method of that name, private ones too, on every script of this object.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (Component c in m_Components.ToArray ())
				if (c is MonoBehaviour mb)
					Engine.Send (mb, methodName, value);
		}

		internal void Attach (Component c)
		{
			c.m_GameObject = this;
			m_Components.Add (c);
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }

		public Transform transform { get { return m_GameObject.transform; } }

		public override string name {
			get { return m_GameObject.name; }
			set { m_GameObject.name = value; }
		}

		public T GetComponent<T> ()
		{
			return m_GameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		internal bool m_bEnabled = true;

		public bool enabled {
			get { return m_bEnabled; }
			set {
				if (m_bEnabled == value)
					return;
				m_bEnabled = value;
				if (this is MonoBehaviour mb && mb.m_bAwoken && gameObject.activeInHierarchy)
					Engine.Send (mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_bAwoken;
		internal bool m_bStarted;

		/// <summary>
		/// Runs the named IEnumerator method to its first yield; Engine.Frame resumes it.
		/// </summary>
		public void StartCoroutine (string methodName)
		{
			Engine.StartCoroutine (this, methodName);
		}

		public void StopCoroutine (string methodName)
		{
			Engine.StopCoroutines (this, methodName);
		}
	}

	public class Transform : Component
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform> ();

		public Vector3 localPosition;

		public Transform parent {
			get { return m_Parent; }
			set {
				bool wasActive = gameObject.activeInHierarchy;
				m_Parent?.m_Children.Remove (this);
				m_Parent = value;
				value?.m_Children.Add (this);
				if (wasActive != gameObject.activeInHierarchy)
					Engine.ActiveChanged (gameObject, !wasActive);
			}
		}

		public int childCount { get { return m_Children.Count; } }

		public Transform GetChild (int index)
		{
			return m_Children [index];
		}
	}
}
