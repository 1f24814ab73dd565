/*
 * Runs a tickle step. During a drag, each positive drag result adds up to 3 to tickleTimer, which
 * maps to a progress frame out of 40; for example, 385 gives frame 20 and 770 fills it. Reaching
 * 40 reports completion once and shows the next button. happyTimer is set to 4 on each frame that
 * adds progress and counts down every frame; on completion it becomes int.MaxValue.
 */
using UnityEngine;

public class tickleScript : MonoBehaviour {
	public bgScript bg;
	int tickleTimer = 0;
	int tickleTimerMax = 770;
	public draggerUtil hand;
	public tk2dSpriteAnimator progressBar;
	public interfaceLayout _interface;
	bool isDragged;

	int happyTimer;
	
	// Use this for initialization
	void Start () {
		transform.position = new Vector3(0, 0);
		this.gameObject.SetActive(false);
	}

	public void startDrag()
	{
		isDragged = true;
	}
	
	public void init () {
		tickleTimer = 0;
		bg.init();
		progressBar.SetFrame(0);
		// The next button is hidden before interface init, so completion can be reported again on
		// replay.
		_interface.next.SetActive(false);
		_interface.init();
		charHandler.nextActionStatic = "idle";
		happyTimer = 0;
	}

	
	void Update()
	{
		if(isDragged)
		{
			if(hand.result>0)
			{
				int toAdd = (int)Mathf.Min(3, hand.result);
				if(toAdd>0)
				{
					soundHandler.myInstance.brush.volume=1;
				}
				tickleTimer += toAdd;
				int frame = (40 * tickleTimer)/tickleTimerMax;
				if(frame >= 40)
				{
					if(!_interface.next.activeSelf)
					{
						generalFunction.stepCompleted (this.gameObject, Main.TICKLE);
						happyTimer = int.MaxValue;
					}
					_interface.next.SetActive(true);
					progressBar.SetFrame (39);
				}
				else
				{
					happyTimer = 4;
					progressBar.SetFrame (frame);
				}
			}
		
			if(Input.GetMouseButtonUp(0))
			{
				isDragged = false;
			}
		}
		if(happyTimer>0)
		{
			happyTimer--;
		}
	}
}
