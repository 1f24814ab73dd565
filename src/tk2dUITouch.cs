/*
 * Holds a copy of one pointer's touch data for the UI. It can be built from a Unity Touch or from
 * separate values, as with a mouse pointer.
 */
using UnityEngine;
public struct tk2dUITouch
{
	/// <summary>
	/// Fixed fingerId value for the mouse pointer.
	/// </summary>
	public const int MOUSE_POINTER_FINGER_ID = 9999;
	
	public TouchPhase phase { get; private set; }
	public int fingerId { get; private set; }
	public Vector2 position { get; private set; }
	public Vector2 deltaPosition { get; private set; }
	public float deltaTime { get; private set; }

	/// <summary>
	/// Chaining to this() zero-fills the struct first, which C# requires before a struct
	/// constructor can assign auto-properties.
	/// </summary>
	public tk2dUITouch(TouchPhase _phase, int _fingerId, Vector2 _position, Vector2 _deltaPosition, float _deltaTime) : this()
	{
		this.phase = _phase;
		this.fingerId = _fingerId;
		this.position = _position;
		this.deltaPosition = _deltaPosition;
		this.deltaTime = _deltaTime;
	}

	public tk2dUITouch(Touch touch) : this()
	{
		this.phase = touch.phase;
		this.fingerId = touch.fingerId;
		this.position = touch.position;
		
		this.deltaPosition = touch.deltaPosition;
		this.deltaTime = touch.deltaTime;
	}
	
	public override string ToString ()
	{
		// Joins the fields with commas, in declaration order.
		return phase.ToString() + "," + fingerId + "," + position + "," + deltaPosition + "," + deltaTime;
	}
}
