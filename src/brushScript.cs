/*
 * Runs the brushing step. While the brush is dragged, its movement (result) fills a progress
 * timer, sheds fur sprites and keeps the brush sound audible. When the timer reaches its maximum,
 * the step is reported once and the next button is shown. init must be called each time the step
 * is entered to reset this state.
 */
using System;
using UnityEngine;
public class brushScript : MonoBehaviour
{
	
	public draggerUtil brush;
	
	public GameObject fur;
	
	public tk2dSpriteAnimator progressBar;
	
	private string screenName;
	
	public interfaceLayout _interface;
	
	private int brushTimer;
	
	/// <summary>
	/// Total movement needed to fill the bar.
	/// </summary>
	private int brushTimerMax = 570;
	
	private bool isDragged = false;
	
	void Start ()
	{
		this.transform.position = new Vector3();
		this.gameObject.SetActive(false);
	}
	
	
	
	void Update ()
	{
		if(!isDragged){
			return;
		}
		if(this.brush.result>0){
			// Caps each frame's movement at 3 so fast strokes cannot fill the bar too quickly.
			int toAdd = (int)Mathf.Min(3,this.brush.result);
			
			if(toAdd > 0){
				UnityEngine.Object.Instantiate(fur,this.brush.gameObject.transform.position,Quaternion.identity);
			}
		
			soundHandler.myInstance.brush.volume = 1;
		
			this.brushTimer+=toAdd;
		
			// Maps progress to frames 0 to 40. For example, a timer of 285 gives 40*285/570 = 20.
			int frame = (40*this.brushTimer)/this.brushTimerMax;
		
			if(frame>=40){
				// The next button is hidden until the first completion, so stepCompleted fires
				// only once for each init.
				if(!this._interface.next.activeSelf){
					generalFunction.stepCompleted(this.gameObject,Main.BRUSH);
				}
				this._interface.next.SetActive(true);
				this.progressBar.SetFrame(39);
			}else{
				this.progressBar.SetFrame(frame);
			}
		}
		// Releasing the mouse ends the drag, and further movement is ignored until startDrag is
		// called again.
		if(Input.GetMouseButtonUp(0)){
			this.isDragged = false;
		}
	}
	
	public void startDrag(){
		this.isDragged  = true;
	}
	
	public void init(){
		charHandler.nextActionStatic = "idle";
		this.brushTimer = 0;
		this.progressBar.SetFrame(0);
		this._interface.next.SetActive(false);
		this._interface.init();
		soundHandler.myInstance.playSound(soundHandler.myInstance.brush);
	}
}
