using UnityEngine;

/// <summary>
/// Filled sprite is used for rendering the sprite as a filled element. Used for things such as healthbars and Mana. It's not much more than a glorified texture with specific UV mapping.
/// </summary>

[ExecuteInEditMode]
public class UIFilledSprite : UISprite
{
	/// <summary>
	/// This always reports Filled, so the component renders as a filled sprite.
	/// </summary>
	public override Type type { get { return Type.Filled; } }
}
