/*
 * Runs the kissing step. Each addKiss counts a kiss, plays a sound and spawns kissObj at the
 * pointer. The 40-frame progress bar fills as 39*kissNum/30. From the 30th kiss on, the bar stays
 * full and next is shown, with stepCompleted firing only the first time.
 */
using System;
public class kissScript : UnityEngine.MonoBehaviour{

	public bgScript bg;

	private int kissNum;

	private int kissNumMax=30;

	public tk2dSpriteAnimator progressBar;

	public interfaceLayout _interface;

	public UnityEngine.GameObject kissObj;

	public tk2dCamera cam;

	public UnityEngine.GameObject tapHand;

	// Use this for initialization
	void Start () {
		transform.position=new UnityEngine.Vector3();
		gameObject.SetActive(false);
	}

	public void init(){
	tapHand.SetActive(true);

		progressBar.SetFrame(0);
		_interface.next.SetActive(false);

		_interface.init();
		bg.init();

		kissNum=0;

	}

	public void addKiss(){
		kissNum++;

		if(kissNum>=kissNumMax){ // complete

			if(!_interface.next.activeSelf){
				generalFunction.stepCompleted(gameObject,Main.KISS);
			
			}

			progressBar.SetFrame(39);

			_interface.next.SetActive(true);
			happyTimer=int.MaxValue;
		}else{
			if(kissNum==2){
				tapHand.SetActive(false);
			}

			// This uses integer math, so 15 kisses give frame 19.
			int temp=39*kissNum/kissNumMax;

			progressBar.SetFrame(temp);

			happyTimer=60;
		}

		soundHandler.myInstance.kiss.Play();

	// The mouse position is converted through cam so the kiss appears where the player tapped.
	UnityEngine.Vector3 spawnPos=cam.camera.ScreenToWorldPoint(UnityEngine.Input.mousePosition);
	spawnPos.z=-.05f;


		UnityEngine.Object.Instantiate(kissObj,spawnPos,UnityEngine.Quaternion.identity);
	}

	private int happyTimer;

	// Update is called once per frame
	void Update () {

		if(happyTimer>0){

			happyTimer--;
		}
	}
}
