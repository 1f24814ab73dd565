/*
 * Starts a looping animation at a random point and speed so copies of the object fall out of step,
 * and plays a bubble sound every 50 frames.
 */
using System;
using UnityEngine;
public class animTimeRandomizer : MonoBehaviour
{
	
	public Animation anim;	
	
	public string clipName;
	
	private int timer;
	
	void Start ()
	{
		// Int Range excludes the upper bound, so the timer starts at 5 to 29 and the first bubble
		// plays 21 to 45 frames in.
		timer = UnityEngine.Random.Range(5,30);
		this.anim[clipName].time = UnityEngine.Random.Range(0,base.animation[clipName].length);
		// Float Range, so the speed falls anywhere from 1 to 1.5.
		this.anim[clipName].speed = UnityEngine.Random.Range(1,1.5f);
		this.anim.PlayQueued(clipName);
	}
	
	void Update ()
	{
		if(timer%50==0){
			soundHandler.myInstance.bubble.Play();
		}
		timer++;
	}
}
