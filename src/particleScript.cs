/*
 * Animates one bar particle. It gets a random speed, spin and scale, then moves, rotates and fades
 * each frame until it is destroyed.
 */
using System;
using UnityEngine;
public class particleScript : MonoBehaviour
{
	
	private Vector3 speed;
	
	private Vector3 pos;
	
	private Vector3 rot;
	
	private Color color;
	
	public tk2dSprite skin;

	// Use this for initialization
	void Start ()
	{
		color = skin.color;
		// Always moves right at 0.03 to 0.06 per frame, with vertical drift of up to about ±0.017.
		speed = new Vector3(0.03f + UnityEngine.Random.value*0.03f,(UnityEngine.Random.value-0.5f)/30,0);
		// Spin of about -7 to 8 degrees per frame on the z axis.
		rot = new Vector3(0,0,UnityEngine.Random.value*15-7);
		
		float tempScale = 0.8f + UnityEngine.Random.value*0.2f;
		
		this.transform.localScale = new Vector3(tempScale,tempScale,1);
		pos = this.transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(color.a <= 0)
		{
			UnityEngine.Object.Destroy(base.gameObject);
			return;
		}
		
		// From an alpha of 1, it reaches zero after about 25 frames.
		color.a -= 0.04f;
		pos.x += speed.x;
		pos.y += speed.y;
		
		base.transform.position = pos;
		base.transform.Rotate(rot);
		skin.color = color;
	}
}
