using UnityEngine;

/// <summary>
/// Sliced sprite is a simple textured sprite whose sides are not stretched. Instead the left and right side are fixed, with the middle stretching to fill the remaining space.
/// It gives you the ability to create visually pleasant bordered elements such as window backgrounds, tooltips, etc.
/// </summary>

[ExecuteInEditMode]
public class UISlicedSprite : UISprite
{
	/// <summary>
	/// The type is fixed to Sliced. UITiledSprite derives from this class and overrides it again.
	/// </summary>
	public override Type type { get { return Type.Sliced; } }
}
