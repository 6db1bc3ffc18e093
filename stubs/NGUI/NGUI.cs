// Stand-in for NGUI, the UI kit, which these machines lack: a small working replacement with only
// the members that the game's scripts call, and UICamera.Notify for the click that a host delivers.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public Color color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
}

public class UISlider : MonoBehaviour
{
	public float value = 1.0f;
}

public class UIButtonScale : MonoBehaviour
{
}

/// <summary>
/// A click runs every delegate of onClick.
/// </summary>
public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate> ();

	void OnClick ()
	{
		if (enabled)
			EventDelegate.Execute (onClick);
	}
}

/// <summary>
/// A method of a script, found by name, with one Parameter for each of its parameters.
/// </summary>
public class EventDelegate
{
	public class Parameter
	{
		public Object obj;
	}

	MonoBehaviour m_Target;
	MethodInfo m_Method;

	public EventDelegate (MonoBehaviour target, string methodName)
	{
		m_Target = target;
		m_Method = Engine.FindMethod (target.GetType (), methodName);
		parameters = new Parameter[m_Method.GetParameters ().Length];
		for (int i = 0; i < parameters.Length; ++i)
			parameters [i] = new Parameter ();
	}

	public Parameter[] parameters { get; private set; }

	public void Execute ()
	{
		object[] args = new object[parameters.Length];
		for (int i = 0; i < args.Length; ++i)
			args [i] = parameters [i].obj;
		m_Method.Invoke (m_Target, args);
	}

	public static void Add (List<EventDelegate> list, EventDelegate ev)
	{
		list.Add (ev);
	}

	public static void Execute (List<EventDelegate> list)
	{
		foreach (EventDelegate ev in list.ToArray ())
			ev.Execute ();
	}
}

public static class NGUITools
{
	/// <summary>
	/// A copy of the prefab under parent.
	/// </summary>
	public static GameObject AddChild (GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate (prefab);
		go.transform.parent = parent.transform;
		return go;
	}

	static readonly System.Random s_Random = new System.Random ();

	/// <summary>
	/// Both ends included.
	/// </summary>
	public static int RandomRange (int min, int max)
	{
		return s_Random.Next (min, max + 1);
	}
}

public static class UICamera
{
	/// <summary>
	/// Sends the event, OnClick for a click, to an object that is active in the hierarchy.
	/// </summary>
	public static void Notify (GameObject go, string funcName, object obj)
	{
		if (go != null && go.activeInHierarchy)
			go.SendMessage (funcName, obj);
	}
}
