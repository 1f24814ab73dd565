/*
 * Shows a house advert from a named slot as a sprite under this object, placed on screen with a
 * box collider that covers it for presses. refreshAdvert hides the object, and builds and shows
 * the sprite only when the manager is ready and the slot's ad has an image and is active.
 * closeAdvert destroys that sprite, and linkClicked passes a press on to the ad that was last
 * fetched.
 */
using UnityEngine;

public class advertScript : MonoBehaviour {
	
	public string slotName;
	public int sortingOrder;
	public string sortingLayerName = string.Empty;
	
	public BoxCollider _collider;
	
	private  GameObject  advert;
	
	public Vector2 relative_position = new Vector2();
	
	public Vector3 adv_scale = new Vector3(1,1,1);
	public Vector3 adv_position = new Vector3();
	
	private AVHouseAd newAd;
	
	// Use this for initialization
	void Start () {
		
		// Starts hidden, and only refreshAdvert turns it back on, once it has found an ad.
		this.gameObject.SetActive(false);
		
		
	}
	
	public bool refreshAdvert(){
		bool found = false;
		
		this.gameObject.SetActive(false);
		if(AVHouseAdManager.ready){
			newAd = AVHouseAdManager.Manager.GetAdFromSlot(slotName);
			if(newAd != null){
				if(newAd.image != null){
					if(newAd.active){
						found = true;
						newAd.image.Apply();
						
						advert = tk2dSprite.CreateFromTexture(newAd.image, tk2dSpriteCollectionSize.PixelsPerMeter(100), new Rect( 0,0,newAd.image.width,newAd.image.height), new Vector2(0,0));
						advert.transform.parent = this.transform;
						advert.transform.localPosition = adv_position;
						advert.transform.localScale = adv_scale;
						tk2dSprite adv = advert.GetComponent<tk2dSprite>();
						adv.Collection.transform.parent = advert.transform;
						
						
						adv.renderer.sortingLayerName = sortingLayerName;
						adv.SortingOrder = sortingOrder;
						
						
						// Turns the image's pixel size into world units at 100 pixels per meter,
						// the same rate the sprite uses; for example, a 300x100 image at scale 1
						// gives a 3 by 1 box.
						_collider.size = new Vector3(adv_scale.x * newAd.image.width /100, adv_scale.y *newAd.image.height/100, .3f);
						
						// Puts the centre half a size to the right of adv_position and half a size
						// below it, so the box spreads right and down from that point.
						_collider.center = new Vector3(adv_position.x + (_collider.size.x/2),adv_position.y - (_collider.size.y/2), -.3f);
						
						// relative_position is a fraction of the screen camera's size; with a
						// relative x of 1, the origin sits one advert width left of the full
						// camera width.
						this.gameObject.transform.position = new Vector3(relative_position.x * pixelPerfectScript.screenCamWidth - _collider.size.x, relative_position.y*pixelPerfectScript.screenCamHeight);
						
						
						
						this.gameObject.SetActive(true);	
					}
				}
			}
		}
		
		
		// When false, nothing was built and the object stays inactive.
		return found;
	}
	
	public void closeAdvert(){
		
		if(AVHouseAdManager.ready){
		
			if (advert){
				Destroy(advert);
				
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void linkClicked(){
		if(newAd != null){
			newAd.AdvertPressed();	
			Debug.Log("click advert");
		}	
	}
}
