using UnityEngine;

/// <summary>
/// Tiled sprite is a sprite whose texture is repeated to fill the available space instead of being stretched.
/// </summary>

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	/// <summary>
	/// This replaces the Sliced type inherited from UISlicedSprite with Tiled.
	/// </summary>
	public override Type type { get { return Type.Tiled; } }
}
