/*
 * Animates one loose tuft of fur. It takes the frame for the current character, drifts sideways,
 * falls and fades, and is destroyed once fully transparent.
 */
using System;
using UnityEngine;
public class furScript : MonoBehaviour
{
	
	public tk2dSpriteAnimator anim;
	
	public tk2dSprite skin;
	
	private Color _color;
	private Vector3 pos;
	private float speedX;
	private float speedY;
	
	void Start ()
	{
		// Character IDs 1 to 4 map to frames 0 to 3.
		this.anim.SetFrame(Main.charID-1);
		_color = this.skin.color;
		// Sideways drift of about -0.0125 to 0.0125 per frame, with a fall of 0.03 to about 0.063
		// per frame.
		this.speedX = (UnityEngine.Random.value-0.5f)/40;
		this.speedY = 0.03f + UnityEngine.Random.value/30;
		this.pos = this.transform.position;
	}
	
	
	void Update ()
	{
		if(this._color.a < 0){
			UnityEngine.Object.Destroy(base.gameObject);
			return;
		}
		this.pos.x += speedX;
		this.pos.y -= speedY;
		// From an alpha of 1, the tuft is destroyed after about 51 frames.
		this._color.a-=0.02f;
		this.transform.position = this.pos;
		this.skin.color = this._color;
	}
}
