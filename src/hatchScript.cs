/*
 * Runs the hatching step. While the mouse is held, the rub hand follows the pointer and squared
 * mouse movement in pixels is summed. Each time that sum passes 3, crackingEgg advances crackNum.
 * crackNum drives the egg-crack and progress frames, and reaching crackMax plays the chick
 * animation and shows next. Update also restarts the eye animation at random intervals of roughly
 * 150 to 200 frames.
 */
using System;
public class hatchScript : UnityEngine.MonoBehaviour{

	public tk2dSpriteAnimator progressBar;

	public interfaceLayout _interface;

	public tk2dSpriteAnimator headAnim,bodyAnim,eyes,eggCrack;

	public UnityEngine.GameObject handRub;

	private UnityEngine.Vector3 prevMouse;
	private float dist;

	private int crackMax=650;

	public UnityEngine.GameObject chick,eggHat,hand;

	// Use this for initialization
	void Start () {
		transform.position=new UnityEngine.Vector3();
		gameObject.SetActive(false);
	}

	public void init(){

	// Starting at 1 means completion takes 650 cracking calls: 649 increments to reach crackMax,
	// then one more to finish.
	crackNum=1;

		_interface.init();
		paintScreen.initEggStatic(gameObject);
		progressBar.StopAndResetFrame();
		isComplete=false;
		eggHat.SetActive(false);
		gameObject.SetActive(true);
		// charID is shifted by one to index the 0-based frames.
		headAnim.SetFrame(Main.charID-1);

		bodyAnim.SetFrame(Main.charID-1);

		eyes.Play(eyes.GetClipByName("eyes"+Main.charID));
		eggCrack.StopAndResetFrame();

		mouseIsDown=false;

		chick.SampleAnimation(chick.animation.clip,0);
		hand.SetActive(true);
		handRub.SetActive(false);

		// The brush sound starts muted, and crackingEgg turns it up.
		soundHandler.myInstance.brush.volume=0;
		soundHandler.myInstance.brush.Play();
	}

	


	private int blinkTimer=0;
	private int crackNum; 
	

	public void crackingEgg(){
		if(!isComplete ){
		if(crackNum==crackMax){
			_interface.next.SetActive(true);

			handRub.SetActive(false);

			chick.animation.Play();
			soundHandler.myInstance.playSound(soundHandler.myInstance.petHappy);
			generalFunction.stepCompleted(gameObject,Main.HATCH);

			isComplete=true;

		}else{

			soundHandler.myInstance.brush.volume=1f;


			crackNum++;
		
			// For example, crackNum 325 gives 0.5, which means crack frame 8 and progress frame
			// 19. The hand hint goes once the value passes 0.2.
			float temp=crackNum/(float)crackMax;

			if(temp>.2f){
				hand.SetActive(false);
			}


			eggCrack.SetFrame((int)(17*temp));

			progressBar.SetFrame((int)(39*temp));

				// This is reached on the increment that makes crackNum equal crackMax.
				if(temp==1){
					eggHat.SetActive(true);
				}
			}

		}
	}



	private bool isComplete;

	private bool mouseIsDown=false;

	// Update is called once per frame
	void Update () {

		if(blinkTimer==0){
			eyes.Play();

			blinkTimer=UnityEngine.Random.Range(150,200);

		}else{
			blinkTimer--;
		}

		if(UnityEngine.Input.GetMouseButtonDown(0)){ // start crackin

			mouseIsDown=true;

			handRub.SetActive(!isComplete);



			prevMouse=UnityEngine.Input.mousePosition;
		}else if(UnityEngine.Input.GetMouseButtonUp(0)){ //stop crackin

			handRub.SetActive(false);
			// handRub switch

			dist=0;
			mouseIsDown=false;

		}else if(mouseIsDown && !isComplete){
			float dX=prevMouse.x-UnityEngine.Input.mousePosition.x;
			float dY=prevMouse.y-UnityEngine.Input.mousePosition.y;

			dist+=(dX*dX+dY*dY);

			prevMouse=UnityEngine.Input.mousePosition;

		UnityEngine.Vector3 temp=Main.instance.cam.camera.ScreenToWorldPoint(prevMouse);
		temp.z=0;
		handRub.transform.position=temp;


			if(dist>3){ // crackin
				crackingEgg();
				dist=0;
			}
		}
		
	}
}
