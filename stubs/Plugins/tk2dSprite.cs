// 2D Toolkit stand-in: tk2dSprite, its sprite collection and collection size, written from the game's calls.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
	/// <summary>Each sprite's name, and its size in world units at scale 1.</summary>
	public List<string> spriteNames = new List<string>();
	public List<Vector2> spriteSizes = new List<Vector2>();
}

public class tk2dSpriteCollectionSize
{
	public float pixelsPerMeter;
	public static tk2dSpriteCollectionSize PixelsPerMeter(float pixelsPerMeter) { return new tk2dSpriteCollectionSize { pixelsPerMeter = pixelsPerMeter }; }
}

public class tk2dSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData Collection;
	public int spriteId;
	public Color color = Color.white;
	public Vector3 scale = new Vector3(1, 1, 1);
	public int SortingOrder;

	public string CurrentSpriteName { get { return Collection != null && spriteId >= 0 && spriteId < Collection.spriteNames.Count ? Collection.spriteNames[spriteId] : null; } }

	/// <summary>The id of the named sprite in the collection; an unknown name is logged and gives -1.</summary>
	public int GetSpriteIdByName(string name)
	{
		int id = Collection == null ? -1 : Collection.spriteNames.IndexOf(name);
		if (id < 0) Debug.Log("tk2dSprite: no sprite named " + name);
		return id;
	}

	/// <summary>Shows that sprite of the collection; an id it doesn't hold keeps the sprite shown.</summary>
	public void SetSprite(int newSpriteId)
	{
		if (Collection != null && newSpriteId >= 0 && newSpriteId < Collection.spriteNames.Count) spriteId = newSpriteId;
	}

	public void SetSprite(string spriteName) { SetSprite(GetSpriteIdByName(spriteName)); }

	/// <summary>The sprite's full size times its scale.</summary>
	public Bounds GetUntrimmedBounds()
	{
		Vector2 size = CurrentSpriteName == null ? new Vector2() : Collection.spriteSizes[spriteId];
		return new Bounds(new Vector3(), new Vector3(size.x * scale.x, size.y * scale.y, 0));
	}

	/// <summary>
	/// A new object with a sprite of the texture's region (size from the pixels per metre) and a renderer;
	/// the sprite's collection lies on an object of its own.
	/// </summary>
	public static GameObject CreateFromTexture(Texture2D texture, tk2dSpriteCollectionSize size, Rect region, Vector2 anchor)
	{
		var collection = new GameObject("SpriteFromTexture Collection").AddComponent<tk2dSpriteCollectionData>();
		collection.spriteNames.Add(texture.name ?? "texture");
		collection.spriteSizes.Add(new Vector2(region.width / size.pixelsPerMeter, region.height / size.pixelsPerMeter));
		var obj = new GameObject("SpriteFromTexture");
		obj.AddComponent<Renderer>();
		obj.AddComponent<tk2dSprite>().Collection = collection;
		return obj;
	}
}

public class tk2dTiledSprite : MonoBehaviour
{
	public Vector2 dimensions;
}
