using UnityEngine;

// tk2dUISpriteAnimator is just so that it follows the correct update order and is "in-step" with the rest of UI

[AddComponentMenu("2D Toolkit/UI/Core/tk2dUISpriteAnimator")]
public class tk2dUISpriteAnimator : tk2dSpriteAnimator
{
	/// <summary>
	/// Drives the animation from tk2dUITime, so UI sprites keep animating while the game is paused.
	/// </summary>
	public override void LateUpdate()
	{
		UpdateAnimation( tk2dUITime.deltaTime );
	}
}
