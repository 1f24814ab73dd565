/*
 * Runs a shower step that fills a progress bar while the shower is dragged. init resets the tally,
 * shows all seven bubbles and hides the five drips, and starts the shower's idle animation and the
 * water sound. startDrag stops that animation and starts the spray clip. Each frame during a drag,
 * a positive drag result adds to showerTime, which maps to a progress frame out of 40; past set
 * thresholds, bubbles vanish and drips appear. Releasing the button restores the idle animation
 * and ends the drag.
 */
using UnityEngine;

public class showerScreenHandler : MonoBehaviour {
	int showerTime = 0;
	int showerTimeMax = 500;

	public draggerUtil shower;
	public tk2dSpriteAnimator showerClip;
	
	public GameObject bubble1;
	public GameObject bubble2;
	public GameObject bubble3;
	public GameObject bubble4;
	public GameObject bubble5;
	public GameObject bubble6;
	public GameObject bubble7;

	public GameObject drip1;
	public GameObject drip2;
	public GameObject drip3;
	public GameObject drip4;
	public GameObject drip5;
	
	public tk2dSpriteAnimator progressBar;
	public interfaceLayout _interface;
	
	bool isDragged;
	
	// Use this for initialization
	void Start () {
		transform.position = new Vector3(0, 0);
		this.gameObject.SetActive(false);
	}

	public void init()
	{
		showerTime = 0;
		_interface.init();
		shower.gameObject.GetComponent<Animation>().Play();
		shower.gameObject.SetActive(true);
		bubble1.SetActive(true);
		bubble2.SetActive(true);
		bubble3.SetActive(true);
		bubble4.SetActive(true);
		bubble5.SetActive(true);
		bubble6.SetActive(true);
		bubble7.SetActive(true);
		
		drip1.SetActive(false);
		drip2.SetActive(false);
		drip3.SetActive(false);
		drip4.SetActive(false);
		drip5.SetActive(false);
		
		
		progressBar.SetFrame (0);
		showerClip.StopAndResetFrame();
		soundHandler.myInstance.water.Play();
		charHandler.nextActionStatic = "idle";
	}
	
	public void startDrag()
	{
		shower.gameObject.GetComponent<Animation>().Stop();
		showerClip.Play();
		isDragged = true;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(isDragged)
		{
			soundHandler.myInstance.water.volume = 1;
			if(shower.result > 0)
			{
				// Gain is capped at 3 per frame, so filling takes at least 167 dragging frames.
				int toAdd = (int)Mathf.Min(3, shower.result);
				showerTime += toAdd;
				// Integer progress frame: showerTime 250 gives 40*250/500 = 20; at 500 or more it
				// reaches 40 and completes.
				int frame = (40 * showerTime)/showerTimeMax;
				if(frame >= 40)
				{
					// The next button's visibility makes completion report once; later frames only
					// keep the bar on its last frame, 39.
					if(!_interface.next.activeSelf)
					{
						generalFunction.stepCompleted (this.gameObject, Main.SHOWER);
					}
					_interface.next.SetActive(true);
					progressBar.SetFrame (39);
				}
				else
				{
					
					// Thresholds are cumulative: at frame 20, bubbles 1 to 3 are gone and drips 1
					// and 2 are shown.
					if(frame > 7)
					{
						bubble1.SetActive(false);
						drip1.SetActive(true);
					}
					
					if(frame > 14)
					{
						bubble2.SetActive(false);
						bubble3.SetActive(false);
						drip2.SetActive(true);
					}
					
					if(frame > 21)
					{
						bubble4.SetActive(false);
						drip3.SetActive(true);
					}
					
					if(frame > 28)
					{
						bubble5.SetActive(false);
						bubble6.SetActive(false);
						drip4.SetActive(true);
					}
					
					if(frame > 35)
					{
						bubble7.SetActive(false);
						drip5.SetActive(true);
					}
					
					progressBar.SetFrame (frame);
				}
			}
		
			if(Input.GetMouseButtonUp(0))
			{
				shower.gameObject.GetComponent<Animation>().Play();
				showerClip.StopAndResetFrame();
				isDragged = false;
			}
		}
	}
}
