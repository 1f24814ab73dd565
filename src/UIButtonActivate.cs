using UnityEngine;

/// <summary>
/// Very simple script that lets you enable and disable objects.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	/// <summary>
	/// Target object to activate.
	/// </summary>

	public GameObject target;

	/// <summary>
	/// Whether the object will be initially active or inactive.
	/// </summary>

	public bool state = true;

	void OnClick ()
	{
		// Each click sets the fixed state rather than toggling. A null target is ignored.
		if (target != null) NGUITools.SetActive(target, state);
	}
}
