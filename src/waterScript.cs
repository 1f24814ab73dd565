/*
 * Runs a drinking step in which a jar is dragged over a container to pour. init shows the object,
 * resets progress and jar, puts the hand marker on the jar, and starts the water sound muted.
 * After isDrag, each frame measures the container's offset from the jar. Inside a 0.5 box the jar
 * plays its pour clip and the sound is raised, and within 0.25 in x the fill timer advances. At
 * 120 the jar and hand hide and the drink animation plays; drinkCompleted reports the step and
 * shows the next button.
 */
using UnityEngine;

public class waterScript : MonoBehaviour {
	public tk2dSpriteAnimator progressBar;
	public interfaceLayout _interface;

	public tk2dSpriteAnimator jarAnim;
	public GameObject mainChar;
	public GameObject container;
	public GameObject hand;

	bool jugDrag;
	int fillTimerMax = 120;
	int fillTimer;
	bool isCompleted;

	Vector3 jarInit;
	// Use this for initialization
	void Start () {
		transform.position = new Vector3(0, 0);
		jarInit = jarAnim.gameObject.transform.position;
		this.gameObject.SetActive(false);
	}

	public void init()
	{
		paintScreen.initEggStatic(this.gameObject);
		this.gameObject.SetActive(true);
		progressBar.StopAndResetFrame();
		_interface.init();

		jugDrag = false;
		fillTimer = 0;
		jarAnim.Play(jarAnim.GetClipByName("idle"));
		isCompleted = false;
		jarAnim.gameObject.SetActive(true);
		hand.SetActive(true);
		jarAnim.gameObject.transform.position = jarInit;
		hand.transform.position = jarAnim.gameObject.transform.position;

		soundHandler.myInstance.water.volume = 0;
		soundHandler.myInstance.water.Play();
	}

	public void drinkCompleted()
	{
		soundHandler.myInstance.playSound(soundHandler.myInstance.petHappy);
		generalFunction.stepCompleted (this.gameObject, Main.WATER);
		_interface.next.SetActive(true);
	}

	public void isDrag()
	{
		hand.transform.position = container.transform.position;
		jugDrag = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(!isCompleted)
		{
			if(jugDrag)
			{
				string status = "idle";
				// Worked example: a container 0.6 right of and 1 below the jar gives x=0 and y=0,
				// the centre of the pouring zone.
				float x = container.transform.position.x - jarAnim.gameObject.transform.position.x-0.6f;
				float y = container.transform.position.y - jarAnim.gameObject.transform.position.y+1;
				if(Mathf.Abs(x) < 0.5f && Mathf.Abs(y) < 0.5f)
				{
					if(Mathf.Abs(x) < 0.25f)
					{
						// Filling needs 120 in-zone frames; the bar shows (int)(fillTimer/120*39),
						// so 60 gives frame 19.
						if(fillTimer==fillTimerMax)
						{
							jarAnim.gameObject.SetActive(false);
							hand.SetActive(false);
							mainChar.animation.Play("chickDrink");
							// Setting isCompleted skips all later Update work, including the
							// release handling.
							isCompleted = true;
						}
						else
						{
							fillTimer++;
							float percent = (float)fillTimer/fillTimerMax;
							progressBar.SetFrame ((int)(percent*39));
						}
					}
					status = "pour";
				}


				if(status == "pour")
				{
					soundHandler.myInstance.water.volume = 1;
				}

				jarAnim.Play(jarAnim.GetClipByName(status));
			}

			if(Input.GetMouseButtonUp(0))
			{
				jugDrag = false;
				hand.transform.position = jarAnim.gameObject.transform.position;
				jarAnim.Play(jarAnim.GetClipByName("idle"));
			}
		}
	}
}
