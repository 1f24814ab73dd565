/// <summary>
/// Runs the towel-drying step. Between startDrag and mouse release, each frame adds the towel's
/// draggerUtil result, capped at 3, to dryTime. dryTime maps onto a 40-frame progress bar and hides
/// the five drips one by one. The step completes once dryTime reaches dryTimeMax.
/// </summary>
public class dryingScript : UnityEngine.MonoBehaviour{

	public draggerUtil towel;

	private int dryTime;

	private int dryTimeMax=500;

	public UnityEngine.GameObject drip1,drip2,drip3,drip4,drip5;

	public tk2dSpriteAnimator progressBar;

	public interfaceLayout _interface;

	// Use this for initialization
	void Start () {
		transform.position=new UnityEngine.Vector3();
		gameObject.SetActive(false);
	}

	private bool isDragged=false;

	public void startDrag(){
		isDragged=true;

	}

	public void init(){

	charHandler.nextActionStatic="idle";

		dryTime=0;

		_interface.init();
		towel.gameObject.GetComponent<UnityEngine.Animation>().Play();
		towel.gameObject.SetActive(true);
		drip1.SetActive(true);
		drip2.SetActive(true);
		drip3.SetActive(true);
		drip4.SetActive(true);
		drip5.SetActive(true);

		progressBar.SetFrame(0);
		
	}

	// Update is called once per frame
	void Update () {

		if(isDragged){

		if(towel.result>0){



			// The cast truncates, so a result below 1 adds nothing.
			int toAdd=(int)UnityEngine.Mathf.Min(3f,towel.result);

			if(toAdd>0){
				soundHandler.myInstance.brush.volume=1;
			}

			dryTime+=toAdd;

			// This uses integer math: dryTime 250 gives frame 20. Frame 40 first appears at
			// dryTime 500.
			int frame=(40*dryTime/dryTimeMax);

			if(frame>39){ // complete

				// next is active after the first completion, so stepCompleted fires only once.
				if(!_interface.next.activeSelf){
					generalFunction.stepCompleted(gameObject,Main.DRYING);
			
				}

				_interface.next.SetActive(true);
				progressBar.SetFrame(39);
			}else{


			if(frame>7){
				drip1.SetActive(false);
			}

				if(frame>14){
					drip2.SetActive(false);
				}

				if(frame>21){
					drip3.SetActive(false);
				}

				if(frame>28){
					drip4.SetActive(false);
				}
				if(frame>35){
					drip5.SetActive(false);
				}

				progressBar.SetFrame(frame);
			}

		}

			if(UnityEngine.Input.GetMouseButtonUp(0)){
				isDragged=false;
			}

	}


	}
}
