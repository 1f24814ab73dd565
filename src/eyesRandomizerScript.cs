/*
 * Makes eyes blink at random intervals. The animation is reset to its first frame, and a per-frame
 * countdown replays it each time the countdown reaches zero.
 */
using System;
using UnityEngine;
public class eyesRandomizerScript : MonoBehaviour
{
	
	public tk2dSpriteAnimator eyes;
	
	private int timer;
	
	
	void Start ()
	{
		// The first blink comes 0 to 199 frames in, so copies start out of step.
		timer = UnityEngine.Random.Range(0, 200);
		this.eyes.StopAndResetFrame();
	}
	
	
	void Update ()
	{
		if(timer == 0){
			this.eyes.Play();
			// Later blinks come every 100 to 299 frames.
			timer = UnityEngine.Random.Range(100, 300);
		}else{
			timer--;
		}
	}
}
