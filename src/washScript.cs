/*
 * Runs a washing step in which dragged foam fades a dirt sprite and brings out bubbles. Start
 * saves the dirt's color and hides the object. init resets the counter, restores the dirt to full
 * opacity, hides the seven bubbles and starts the foam animation, which startDragFoam stops.
 * During a drag, each positive drag result adds up to 3 to bubbleAdd; the dirt's alpha falls
 * linearly and bubbles appear at progress thresholds. At frame 40, completion is reported once and
 * the next button shown; a release restarts the foam animation.
 */
using UnityEngine;

public class washScript : MonoBehaviour {
	int bubbleMax = 500;
	int bubbleAdd = 0;
	public draggerUtil foam;
	
	public GameObject bubble1;
	public GameObject bubble2;
	public GameObject bubble3;
	public GameObject bubble4;
	public GameObject bubble5;
	public GameObject bubble6;
	public GameObject bubble7;
	
	public tk2dSprite dirt;
	public tk2dSpriteAnimator progressBar;
	public interfaceLayout _interface;

	bool isDragged;
	
	Color defaultColor;
	// Use this for initialization
	void Start () {
		transform.position = new Vector3(0, 0);
		this.gameObject.SetActive(false);
		defaultColor = dirt.color;
	}

	public void startDragFoam()
	{
		foam.gameObject.GetComponent<Animation>().Stop();
		isDragged = true;
	}
	
	public void init () {
		_interface.init();
		// Only alpha is reset, because Update keeps rewriting this same color as the working
		// value.
		defaultColor.a = 1;
		dirt.color = defaultColor;
		bubbleAdd = 0;
		foam.gameObject.GetComponent<Animation>().Play();
		foam.gameObject.SetActive(true);
		bubble1.SetActive(false);
		bubble2.SetActive(false);
		bubble3.SetActive(false);
		bubble4.SetActive(false);
		bubble5.SetActive(false);
		bubble6.SetActive(false);
		bubble7.SetActive(false);
		progressBar.SetFrame (0);
		charHandler.nextActionStatic = "idle";
	}

	
	void Update()
	{
		if(isDragged)
		{
			if(foam.result>0)
			{
				int toAdd = (int)Mathf.Min(3, foam.result);
				if(toAdd>0)
				{
					soundHandler.myInstance.brush.volume=1;
				}
				bubbleAdd += toAdd;
				// Worked example: bubbleAdd 250 gives frame 20 and alpha 1-0.5=0.5; at 500 the
				// frame is 40 and alpha is 0.
				int frame = (40 * bubbleAdd)/bubbleMax;
				// Max holds alpha at 0 once bubbleAdd passes bubbleMax.
				defaultColor.a = Mathf.Max(0, 1 - ((float)bubbleAdd/bubbleMax));
				dirt.color = defaultColor;
				if(frame >= 40)
				{
					if(!_interface.next.activeSelf)
					{
						generalFunction.stepCompleted (this.gameObject, Main.WASHING);
					}
					_interface.next.SetActive(true);
					progressBar.SetFrame (39);
				}
				else
				{
					// Thresholds are cumulative; at frame 20, bubbles 1 to 3 are shown, and bubble
					// 4 waits for frame 26.
					if(frame > 5)
					{
						bubble1.SetActive(true);
					}
					
					if(frame > 10)
					{
						bubble2.SetActive(true);
					}
					
					if(frame > 15)
					{
						bubble3.SetActive(true);
					}
					
					if(frame > 25)
					{
						bubble4.SetActive(true);
					}
					
					if(frame > 30)
					{
						bubble5.SetActive(true);
					}
					
					if(frame > 35)
					{
						bubble6.SetActive(true);
					}
					
					if(frame > 37)
					{
						bubble7.SetActive(true);
					}
					
					progressBar.SetFrame (frame);
				}
			}
		
			if(Input.GetMouseButtonUp(0))
			{
				foam.gameObject.GetComponent<Animation>().Play();
				isDragged = false;
			}
		}
	}
}
