/*
 * Runs a sick step in which a needle is dragged onto a target area. Start remembers the needle's
 * position and hides the object. init resets the needle and hides it and the guide until
 * showNeedle, and sets the character's next action to sick. A button release with the needle
 * inside its test area starts the needle and progress animations. Until then, a countdown plays a
 * sad sound at random intervals. When the progress animation reaches frame 39, completion is
 * reported and the next button shown.
 */
using UnityEngine;

public class sickScript : MonoBehaviour {
	public bgScript bg;
	bool needNeedle = true;
	public draggerUtil needle;
	public tk2dSpriteAnimator needleAnim;
	public tk2dSpriteAnimator progressBar;
	public interfaceLayout _interface;
	public GameObject guide;
	Vector3 needleInitPos;
	int soundTimer;

	// Use this for initialization
	void Start () {
		transform.position = new Vector3(0, 0);
		this.gameObject.SetActive(false);
		needleInitPos = needle.gameObject.transform.position;
	}
	
	public void init () {
		bg.init();

		soundTimer = Random.Range(30, 100);
		needNeedle = true;
		needle.gameObject.transform.position = needleInitPos;
		needle.gameObject.SetActive(false);
		needleAnim.StopAndResetFrame();
		charHandler.nextActionStatic = "sick";
		needle.activated = true;
		_interface.init();
		guide.SetActive(false);
		progressBar.SetFrame(0);
	}

	public void showNeedle()
	{
		guide.SetActive(true);
		needle.gameObject.SetActive(true);
	}

	void Update()
	{
		if(needNeedle)
		{			
			if(Input.GetMouseButtonUp(0))
			{
				if(needle.testArea.testPoint (needle.gameObject.transform.position))
				{
					progressBar.Play ();
					needleAnim.Play ();
					guide.SetActive(false);
					needNeedle = false;
					needle.activated = false;
				}
			}
			else
			{
				// The countdown only advances on frames without a button release.
				if(soundTimer==0)
				{
					soundHandler.myInstance.playSound(soundHandler.myInstance.petSad);
					soundTimer = Random.Range(130, 200);
				}
				else
				{
					soundTimer--;
				}
			}
		}
		else
		{
			// Checking that the next button is still hidden keeps completion from being reported
			// again on later frames.
			if(progressBar.CurrentFrame == 39 && !_interface.next.activeSelf)
			{
				needle.gameObject.SetActive(false);
				charHandler.nextActionStatic = "idle";
				generalFunction.stepCompleted (this.gameObject, Main.SICK);
				_interface.next.SetActive(true);
			}
		}
	}
}
