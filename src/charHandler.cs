/*
 * Drives the pet's look and small animation hooks. Each update compares the globally selected
 * character ID with the one last applied. On a change it switches the eye clip and every body-part
 * frame to that character and resets the blink countdown. Otherwise it counts down and replays the
 * eye animation when the countdown reaches zero. The remaining public methods play shared sounds
 * or, after eating or drinking, switch to a random idle clip and notify the matching scene.
 */
using System;
using UnityEngine;

public class charHandler : MonoBehaviour
{
	public tk2dSpriteAnimator eyes;
	
	/// <summary>
	/// -1 makes sure the first check sees a change and applies the selected character.
	/// </summary>
	private int currentID = -1 ;
	
	/// <summary>
	/// Shared across scenes. Steps set it to actions such as "idle" or "sick", and it is copied in
	/// when the character changes.
	/// </summary>
	public static string nextActionStatic = "idle";
	
	private string currentAction = string.Empty;
	
	public tk2dSpriteAnimator[] bodyParts = new tk2dSpriteAnimator[5];
	
	private int blinkTimer = 260;
	
	void Start ()
	{
		this.currentAction = charHandler.nextActionStatic;
		// Calls Update right away so the character's look is set before the first frame renders.
		this.Update();
		
	}
	
	public void playCharSound(){
		soundHandler.myInstance.petHappy.Play();
	}
	public void playWingSound(){
		soundHandler.myInstance.wingFlap.Play();
	}
	public void playDirtSound(){
		soundHandler.myInstance.dirt.Play();
	}
	
	
	
	
	public void changeAnim(){
		// Int Range excludes 4, so one of chickIdle0 to chickIdle3 plays.
		base.gameObject.animation.Play("chickIdle"+UnityEngine.Random.Range(0,4));
	}
	
	public void endEatAnim(){
		this.changeAnim();
		Main._instance.feedScene.completeEatAnim();
	}
	public void endDrinkAnim(){
		this.changeAnim();
		Main._instance.waterScene.drinkCompleted();
	}
	
	void Update ()
	{
		if(Main.charID!=currentID){
			currentID = Main.charID;
			currentAction = charHandler.nextActionStatic;
			
			// Eye clips are named by character ID, for example "eyes2" for character 2.
			this.eyes.Play(this.eyes.GetClipByName("eyes"+currentID));
			
			
			foreach(tk2dSpriteAnimator g in this.bodyParts){
				// Character IDs start at 1 and sprite frames at 0, so ID 3 shows frame 2.
				g.SetFrame(currentID-1);
			}

			// Blink interval of 180 to 249 frames.
			this.blinkTimer = UnityEngine.Random.Range(180,250);
			}else{
			if(this.blinkTimer==0){
				this.eyes.Play();
				this.blinkTimer = UnityEngine.Random.Range(180,250);
			}else{
				this.blinkTimer--;
			}
		}
	}
}
