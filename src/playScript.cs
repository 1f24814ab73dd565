/// <summary>
/// Runs the egg-collecting step. Start records each egg's position, and init restores those
/// positions and re-enables colliders. eggScript.pickedUp calls collectEgg, which parks the egg at
/// the next anchor and disables its collider. Collecting every egg completes the step.
/// </summary>
public class playScript : UnityEngine.MonoBehaviour{


	public tk2dSpriteAnimator progressBar;

	public interfaceLayout _interface;


	public eggScript[] eggList;
	private UnityEngine.Vector3[] initPos;

	public UnityEngine.Vector3[] anchor;
	// Use this for initialization
	void Start () {
		transform.position=new UnityEngine.Vector3();
		initPos=new UnityEngine.Vector3[eggList.Length];

		for(int i=0;i<eggList.Length;i++){
			initPos[i]=eggList[i].gameObject.transform.position;
		}

		gameObject.SetActive(false);
	}

	public void init(){

		gameObject.SetActive(true);

		progressBar.StopAndResetFrame();

		_interface.init();


		eggCollect=0;

		for(int i=0;i<eggList.Length;i++){
			eggScript temp=eggList[i];

		temp.skin.SortingOrder=temp.initLayer;

			temp.gameObject.collider.enabled=true;

			temp.gameObject.SetActive(true);
			temp.gameObject.transform.position=initPos[i]; // reset
		}

	}

	
	private int eggCollect;

	public void collectEgg(eggScript obj){
		
		obj.gameObject.collider.enabled=false;


		// anchor needs at least as many entries as eggList, since eggCollect indexes it before
		// being incremented.
		obj.gameObject.transform.position=anchor[eggCollect];

		// Later eggs get lower sorting orders: with 4 eggs, the first collected gets 3 and the
		// last gets 0.
		obj.skin.SortingOrder=eggList.Length-1-eggCollect;

		eggCollect++;

		soundHandler.myInstance.playSound(soundHandler.myInstance.petHappy);

		progressBar.SetFrame(39*eggCollect/eggList.Length);



		if(eggCollect==eggList.Length){
			// complete collecting the eggs
		
			generalFunction.stepCompleted(gameObject,Main.PLAY);

			_interface.next.SetActive(true);




		}

	}
	
	// Update is called once per frame
	void Update () {
	}
}
