// 2D Toolkit stand-in: the UI manager, drag item, camera, text mesh and scrollable area, written from the game's calls.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts tk2dUITime and updates it each frame before the scripts run (it is the scene's first script);
/// the object the pointer holds follows the pointer while it is shown and its tk2dUIDragItem is enabled.
/// </summary>
public class tk2dUIManager : MonoBehaviour
{
	public static tk2dUIManager Instance;
	public GameObject pressedObject;

	void Start()
	{
		Instance = this;
		tk2dUITime.Init();
	}

	void Update()
	{
		tk2dUITime.Update();
		if (pressedObject == null || !pressedObject.activeInHierarchy) return;
		tk2dUIDragItem drag = pressedObject.GetComponent<tk2dUIDragItem>();
		if (drag == null || !drag.enabled) return;
		Vector3 p = tk2dCamera.Instance.camera.ScreenToWorldPoint(Input.mousePosition);
		pressedObject.transform.position = new Vector3(p.x, p.y, pressedObject.transform.position.z);
	}
}

public class tk2dUIDragItem : MonoBehaviour
{
}

public class tk2dCamera : MonoBehaviour
{
	public static tk2dCamera Instance;
	public tk2dCamera() { Instance = this; }

	/// <summary>The screen in world units (100 pixels a unit) around the camera.</summary>
	public Rect ScreenExtents
	{
		get
		{
			float w = Screen.currentResolution.width / 100f, h = Screen.currentResolution.height / 100f;
			Vector3 p = transform.position;
			return new Rect(p.x - w / 2, p.y - h / 2, w, h);
		}
	}
}

/// <summary>Text shown as lines: Commit draws at most maxChars characters, broken at '\n' and wrapped at wordWrapWidth characters.</summary>
public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public int maxChars = 16;
	public int wordWrapWidth;
	public float lineHeight = 0.25f;
	public string[] lines = new string[0];

	public void Commit()
	{
		string shown = text.Length > maxChars ? text.Substring(0, maxChars) : text;
		var result = new List<string>();
		foreach (string paragraph in shown.Split('\n'))
		{
			string line = "";
			foreach (string word in paragraph.Split(' '))
			{
				if (wordWrapWidth > 0 && line.Length > 0 && line.Length + 1 + word.Length > wordWrapWidth) { result.Add(line); line = word; }
				else line = line.Length == 0 ? word : line + " " + word;
			}
			result.Add(line);
		}
		lines = result.ToArray();
	}

	public Bounds bounds
	{
		get
		{
			int longest = 0;
			foreach (string l in lines) if (l.Length > longest) longest = l.Length;
			return new Bounds(new Vector3(), new Vector3(longest * lineHeight / 2, lines.Length * lineHeight, 0));
		}
	}
}

public class tk2dUIScrollableArea : MonoBehaviour
{
	public GameObject contentContainer;
	public float ContentLength;
	float value;

	/// <summary>Scroll position from the top (0) to the end (1).</summary>
	public float Value { get { return value; } set { this.value = Mathf.Clamp01(value); } }

	/// <summary>The height of the text under the content object.</summary>
	public float MeasureContentLength()
	{
		float length = 0;
		foreach (tk2dTextMesh t in TextsUnder(contentContainer.transform)) length += t.bounds.size.y;
		return length;
	}

	static IEnumerable<tk2dTextMesh> TextsUnder(Transform parent)
	{
		foreach (Transform child in parent)
		{
			tk2dTextMesh t = child.GetComponent<tk2dTextMesh>();
			if (t != null) yield return t;
			foreach (tk2dTextMesh inner in TextsUnder(child)) yield return inner;
		}
	}
}
