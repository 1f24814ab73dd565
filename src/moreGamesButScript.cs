/*
 * A more-games list entry: it writes its title and description into two text meshes and shows one
 * of two backgrounds, downloads its icon into a sprite placed under the icon object, and opens the
 * game's store page by package name.
 */
using UnityEngine;
using System.Collections;

public class moreGamesButScript : MonoBehaviour {

	public string title;
	public string description;
	public string icon_url;
	public string package;

	public tk2dTextMesh titleText;
	public tk2dTextMesh descriptionText;
	public GameObject evenBg;
	public GameObject oddBg;
	public GameObject icon;

	public void updateDisplay(bool even){
		titleText.text = title;
		titleText.Commit();
		descriptionText.text = description;
		descriptionText.Commit();

		// Alternating entries get the even or the odd background, never both.
		evenBg.SetActive(even);
		oddBg.SetActive(!even);
	}

	public void loadIcon(){
		StartCoroutine(fetchIcon());
	}

	IEnumerator fetchIcon(){
		WWW fetcher = new WWW(icon_url);

		// The coroutine waits here until the download finishes.
		yield return fetcher;

		Texture2D image = fetcher.texture;
		// The sprite uses the whole texture at 100 pixels per meter, anchored at its corner.
		GameObject iconSprite = tk2dSprite.CreateFromTexture(image, tk2dSpriteCollectionSize.PixelsPerMeter(100), new Rect(0,0,image.width,image.height), new Vector2(0,0));
		iconSprite.transform.parent = icon.transform;
		iconSprite.transform.localPosition = new Vector3();
		// The sprite's collection object is moved under the sprite, so it goes away with the
		// entry.
		iconSprite.GetComponent<tk2dSprite>().Collection.transform.parent = iconSprite.transform;
	}

	public void openGame(){
		Application.OpenURL("market://details?id="+package);
	}
}
