// NGUI stand-in: the widgets, events and localisation that the package files of src/ call, written from those calls.
using System.Collections.Generic;
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public enum Type { Simple, Sliced, Tiled, Filled }
	Type mType = Type.Simple;
	public virtual Type type { get { return mType; } set { mType = value; } }
}

public class UIInput : MonoBehaviour
{
}

/// <summary>A list of choices; setting a new value makes the list current and runs onChange.</summary>
public class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string mSelected;

	public string value
	{
		get { return mSelected; }
		set
		{
			if (mSelected == value) return;
			mSelected = value;
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}
}

public class EventDelegate
{
	public delegate void Callback();
	Callback callback;

	public static void Add(List<EventDelegate> list, Callback callback) { list.Add(new EventDelegate { callback = callback }); }

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray()) d.callback();
	}
}

public static class Localization
{
	public static string[] knownLanguages;
	public static string language;
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}
