/*
 * Animates one spark. It drifts mostly to the right, starts half to fully opaque and fades until
 * it is destroyed.
 */
using System;
using UnityEngine;
public class sparkScript : MonoBehaviour
{
	
	
	public tk2dSprite skin;
	
	private float speedX;
	private float speedY;
	
	private float scale;
	
	private Vector3 position;
	
	private Color _color;

	void Start ()
	{
		// Horizontal speed of about -0.004 to 0.021, so most sparks move right, and vertical speed
		// of ±0.00625.
		this.speedX = (UnityEngine.Random.value-0.15f)/40;
		this.speedY = (UnityEngine.Random.value-0.5f)/80;
		_color = new Color(1,1,1,0.5f+UnityEngine.Random.value/2);
		this.position = this.transform.position;
		this.skin.color = _color;
	}
	
	
	void Update ()
	{
		this.position.x += this.speedX;
		this.position.y += this.speedY;
		
		// Fades by 0.02 per frame, so a spark lasts about 25 to 50 frames depending on its
		// starting alpha.
		this._color.a-=0.02f;
		if(this._color.a < 0){
			UnityEngine.Object.Destroy(base.gameObject);
			return;
		}
		
		this.transform.position = this.position;
		this.skin.color = this._color;
	}
}
