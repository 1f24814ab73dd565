/// <summary>
/// Runs the incubation step in three phases. First the egg is dragged through tk2dUIDragItem. If it
/// is released within 0.5 of (-0.9, -1.22), it snaps there and is locked. Next, while the lamp is
/// on, incubateTimer counts frames and stops at each checkpoint until flipEgg turns the egg by
/// flipAngle over a 120-frame rotation. After the last checkpoint the step completes. Throughout,
/// the hand hint moves between the egg and the lamp switch to point at the next action.
/// </summary>
public class incubateScript : UnityEngine.MonoBehaviour{

	public tk2dUIDragItem dragger;

	public tk2dSpriteAnimator progressBar;

	public tk2dSprite egg;

	private UnityEngine.Vector3 eggInitPos;

	private UnityEngine.Vector3[] initPos;

	private bool moveEgg;

	public interfaceLayout _interface;

	// Use this for initialization
	void Start () {

		// This is integer division: with flipMax 5, 360/4 gives 90 degrees per flip.
		flipAngle=360/(flipMax-1);

		transform.position=new UnityEngine.Vector3();

		eggInitPos=egg.transform.position;

		gameObject.SetActive(false);
	
	}

	public UnityEngine.GameObject _light,hand;

	private int flipNum;

	private int flipMax=5;

	private float flipAngle;

	public void init(){

		dragger.enabled=true;

		gameObject.SetActive(true);

		egg.transform.rotation=UnityEngine.Quaternion.identity;

		egg.transform.position=eggInitPos;

		egg.collider.enabled=true;
		egg.SortingOrder=6;
		
		_interface.init();
		paintScreen.initEggStatic(gameObject);
		progressBar.StopAndResetFrame();
		_light.SetActive(false);
		lightSwitch.SetSprite(lightSwitch.GetSpriteIdByName("lamp_switch_off"));

		moveEgg=true;
		incubateTimer=0;
		rotateTimer=0;

		flipNum=1;

		completed=false;

		hand.SetActive(true);

		hand.transform.position=egg.transform.position;

	}

	public tk2dSprite lightSwitch;

	public void flipEgg(){
		// flip the egg if possible

		if(moveEgg){

			// Until the egg is placed, tapping it only moves the hint to a fixed position.
			hand.transform.position=new UnityEngine.Vector3(-.77f,-2);
		}else{


		flipNum++;
		UnityEngine.Vector3 temp=egg.transform.eulerAngles;
		temp.z=temp.z+flipAngle;

		// Lerp in Update covers 5% of the remaining turn each frame, so after 120 frames about
		// 0.2% of the turn remains.
		targetRot=UnityEngine.Quaternion.Euler(temp);

		egg.collider.enabled=false;
		rotateTimer=2*60;

		hand.SetActive(false);


		}


	}

	// Update is called once per frame
	void Update () {

		if(completed){

		}else if(moveEgg){

			if(UnityEngine.Input.GetMouseButtonUp(0)){

				float distx=egg.transform.position.x+.9f;
				float disty=egg.transform.position.y+1.22f;
					
				if( UnityEngine.Mathf.Abs(distx)<.5f 
				   && UnityEngine.Mathf.Abs(disty)<.5f ){

					moveEgg=false;

					hand.transform.position=lightSwitch.transform.position;
					hand.SetActive(!_light.activeSelf);


					egg.SortingOrder=3;
					egg.transform.position=new UnityEngine.Vector3(-.9f,-1.22f);

					egg.collider.enabled=false;
					dragger.enabled=false;

				}

				if(moveEgg){
					// still in incorrect place
					hand.transform.position=egg.transform.position;
				}
			}

		}else{

			if(rotateTimer==0){
				// see if the egg can be rotated

				if(_light.activeSelf){
				
					// With 240 and 5, the checkpoints are 48, 96, 144, 192 and 240. Four flips
					// lead to the final one, and flipNum starting at 1 puts the first pause at 48.
					int targetIncrement=flipNum*incubateTimerMax/flipMax;

					if(incubateTimer==targetIncrement){

						if(flipNum==flipMax){ // complete

							generalFunction.stepCompleted(gameObject,Main.INCUBATE);

							_interface.next.SetActive(true);

							completed=true;
						}else{ // still can rotate

							hand.SetActive(true);
							hand.transform.position=egg.transform.position;

							egg.collider.enabled=true;
						}

					}else{
						incubateTimer++;
						// At 240/240 the bar shows frame 39, on the frame before completion.
						float temp=incubateTimer/(float)incubateTimerMax;

						progressBar.SetFrame((int)(39*temp));
					}
				}


			}else{
			egg.transform.rotation=UnityEngine.Quaternion.Lerp(egg.transform.rotation,targetRot,.05f);

				rotateTimer--;

				if(!_light.activeSelf){

					hand.SetActive(true);
					hand.transform.position=lightSwitch.transform.position;

				}
			}
		}
	}

	private int incubateTimerMax=4*60;
	private int incubateTimer=0,rotateTimer=0;

	private UnityEngine.Quaternion targetRot;

	public void toggleLamp(){

		_light.SetActive(!_light.activeSelf);

		if(_light.activeSelf){
			lightSwitch.SetSprite(lightSwitch.GetSpriteIdByName("lamp_switch_on"));


			// The hint is hidden only when the egg is placed and no rotation is running. During a
			// rotation, Update moves it back to the switch while the lamp is off.
			if(!moveEgg && rotateTimer==0){
				hand.SetActive(false);
			}


		}else{
			lightSwitch.SetSprite(lightSwitch.GetSpriteIdByName("lamp_switch_off"));

		if(!completed && !moveEgg && rotateTimer==0){
			hand.SetActive(true);
		}

		}
	}

	private bool completed;


}
