/// <summary>
/// Runs the feeding step. The food is a draggerUtil that the player drags onto its testArea. Each
/// release inside that area counts a feed, plays the eat animation and sounds, and returns the food
/// to its start. The hand hint sits 0.3 right of and 0.4 below the food. completeEatAnim updates
/// the progress bar and completes the step at feedNumMax feeds.
/// </summary>
public class eatScript : UnityEngine.MonoBehaviour{


	public bgScript bg;

	public UnityEngine.GameObject hand;

	public draggerUtil food;

	public UnityEngine.GameObject main_char;

	public tk2dSpriteAnimator progressBar;

	public interfaceLayout _interface;


	// Use this for initialization
	void Start () {
		transform.position=new UnityEngine.Vector3();
		gameObject.SetActive(false);

		// The start position is captured once here, and both init and each release use it to put
		// the food back.
		feedInit=food.gameObject.transform.position;

	}

	private void onAnimTriggered(tk2dSpriteAnimator anim, tk2dSpriteAnimationClip clip, int frameNum){
		string eventInfo=clip.GetFrame(frameNum).eventInfo;
	}
	
	private bool isDragged;

	public void startDrag(){

		isDragged=true;

		// While dragging, the hint moves beside point3 of the food's target area.
		UnityEngine.Vector3 temp=food.testArea.point3.transform.position;
		temp.x=temp.x+.3f;
		temp.y=temp.y-.4f;
		hand.transform.position=temp;
	}

	private UnityEngine.Vector3 feedInit;

	public void init(){

		paintScreen.initEggStatic(gameObject);
		_interface.init();
		progressBar.SetFrame(0);
		bg.init();
		hand.SetActive(true);

		food.gameObject.SetActive(true);

		food.gameObject.transform.position=feedInit; // reset

		UnityEngine.Vector3 temp=food.transform.position;
		 
		 temp.x=temp.x+.3f;
		 temp.y=temp.y-.4f;
		feedNum=0;

		hand.transform.position=temp;
		
		food.activated=true;
		// ready food
	}

	private int foodEaten;

	public void completeEatAnim(){

		if(feedNum==feedNumMax){
			soundHandler.myInstance.playSound(soundHandler.myInstance.petHappy);
			generalFunction.stepCompleted(gameObject,Main.FEED);
			_interface.next.SetActive(true);
		}
		
		// With feedNumMax 3, two feeds give 39*0.667, which is progress frame 26.
		float temp=feedNum/(float)feedNumMax;
		progressBar.SetFrame((int)(39*temp));
		
	}

	private int feedNum;

	private int feedNumMax=3;

	// Update is called once per frame
	void Update () {

		if(UnityEngine.Input.GetMouseButtonUp(0)){
			

			if(isDragged){

			if(food.activated){
				if(food.testArea.testPoint(food.transform.position)){
					// After the third feed the food is hidden, so the activeSelf check below hides
					// the hand instead of moving it.
					feedNum++;
					if(feedNum==feedNumMax){
						food.gameObject.SetActive(false);
					}

					soundHandler.myInstance.chomp.Play();
					main_char.animation.Play("chickEat");
					food.transform.position=feedInit;
				
			hand.SetActive(false);

					soundHandler.myInstance.playSound( soundHandler.myInstance.chomp);
				}
			}


			if(food.gameObject.activeSelf){
				food.transform.position=feedInit;
				UnityEngine.Vector3 temp=food.transform.position;
				
				temp.x=temp.x+.3f;
				temp.y=temp.y-.4f;
				hand.transform.position=temp;

			}else{
				hand.SetActive(false);
			}
			
			isDragged=false;
			}

		}
	}
}
