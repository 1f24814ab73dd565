/*
 * Runs a shell-removal step. On each left-button release, every active shell inside the collision
 * area is counted and hidden, and any other active shell snaps back to its starting local
 * position. Start records those positions and hides the object, so init must run afterwards to
 * show it and reset the shells, progress bar and character sprites. A hand marker follows the
 * first shell until pickUpShell moves it aside. Once every shell is counted, the step is reported
 * complete and the next button is shown.
 */
using UnityEngine;

public class removeEggShellsScript : MonoBehaviour {

	public tk2dSpriteAnimator progressBar;
	public interfaceLayout _interface;

	public GameObject[] shells;
	public Vector3[] originalPositions;
	public collisionArea collision;

	int numShell;

	public tk2dSpriteAnimator headAnim;
	public tk2dSpriteAnimator bodyAnim;
	public tk2dSpriteAnimator eyes;
	public GameObject hand;
	int blinkTimer;

	bool grabShell = false;
	// Use this for initialization
	void Start () {
		transform.position = new Vector3(0, 0);
		this.gameObject.SetActive(false);
		// Captured only once here; init and missed drops both restore shells to these positions.
		originalPositions = new Vector3[shells.Length];
		for(int i=0; i<shells.Length; i++)
		{
			originalPositions[i] = shells[i].transform.localPosition;
		}
	}
	
	public void init()
	{
		this.gameObject.SetActive(true);
		progressBar.StopAndResetFrame();
		_interface.init();
		paintScreen.initEggStatic(this.gameObject);

		numShell = 0;

		for(int i=0; i<shells.Length; i++)
		{
			shells[i].SetActive(true);
			shells[i].transform.localPosition = originalPositions[i];
		}
		hand.SetActive(true);
		hand.transform.position = shells[0].transform.position;
		// Frames are zero-based, so character id 1 shows frame 0.
		headAnim.SetFrame(Main.charID-1);
		bodyAnim.SetFrame(Main.charID-1);
		eyes.Play(eyes.GetClipByName("eyes"+Main.charID));

		blinkTimer = Random.Range(40, 100);
		grabShell = false;
	}

	public void pickUpShell()
	{
		hand.transform.position = new Vector3(1.625788f, -1.781387f);
		grabShell = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Blink countdown in frames: at zero the eyes clip replays and a new wait of 150 to 199
		// frames starts.
		if(blinkTimer == 0)
		{
			eyes.Play();
			blinkTimer = Random.Range(150, 200);
		}
		else
		{
			blinkTimer--;
		}

		if(Input.GetMouseButtonUp(0))
		{
			grabShell = false;
			for(int i=0; i<shells.Length;i++)
			{
				if(shells[i].activeSelf)
				{
					if(collision.testPoint (shells[i].transform.position))
					{
						numShell++;
						hand.SetActive(false);
						// Worked example: 3 of 6 shells gives 0.5, so the bar shows frame
						// (int)(39*0.5)=19; the last shell gives exactly 1 and frame 39.
						float percentage = (float)numShell / shells.Length;
						progressBar.SetFrame ((int)(39 * percentage));
						shells[i].SetActive(false);
						if(percentage == 1)
						{

							soundHandler.myInstance.playSound(soundHandler.myInstance.petHappy);
							generalFunction.stepCompleted (this.gameObject, Main.REMOVE_SHELL);
							_interface.next.SetActive(true);
						}
					}
					else
					{
						shells[i].transform.localPosition = originalPositions[i];
					}
				}
			}
		}

		// A release clears grabShell, so the hand returns to track shells[0] until pickUpShell is
		// called again.
		if(!grabShell)
		{
			hand.transform.position = shells[0].transform.position;
		}
	
	}
}
