/*
 * Emits particles along a filling progress bar as its animation advances, and sprays sparks once
 * the bar sits on its last frame.
 */
using System;
using UnityEngine;
public class barScript : MonoBehaviour
{
	
	
	public tk2dSpriteAnimator anim;
	
	public GameObject particle;
	
	public GameObject spark;
	
	private int currentFrame;
	
	void Start ()
	{
	}
	
	
	void Update ()
	{
		// Spawns one particle for each frame gained since the last update. For example, going from
		// frame 10 to 12 puts the start x at 0.2 + 10*0.065 = 0.85 and spawns at 0.785 and 0.72.
		if(this.anim.actualCurrentFrame>currentFrame){
			
			Vector3 initPos = base.gameObject.transform.position;
			int frameDif = this.anim.actualCurrentFrame-currentFrame;
			
			initPos.x += 0.2f + currentFrame*0.065f;
			initPos.y-=.3f;
			for(;frameDif>0;frameDif--){
				initPos.x-=.065f;
				UnityEngine.Object.Instantiate(particle,initPos,Quaternion.identity);
			}
		}
		currentFrame = this.anim.actualCurrentFrame;
		// Frame 39 is the full bar, so each update while full spawns a spark at a random x along
		// the 39 frame slots and up to 0.6 below the bar.
		if(currentFrame == 39){
			Vector3 initPos = base.gameObject.transform.position;
			initPos.x += 0.2f + UnityEngine.Random.value*39*0.065f;
			initPos.y-= UnityEngine.Random.value*.6f;
			UnityEngine.Object.Instantiate(spark,initPos,Quaternion.identity);
		}
	}
}
