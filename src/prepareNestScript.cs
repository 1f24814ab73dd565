/// <summary>
/// Runs the nest-building step. On every mouse release, each visible grass piece near the nest is
/// counted and hidden, and the nest animation and progress bar advance with the dropped fraction.
/// Dropping all the grass completes the step. Start records the grass positions so init can restore
/// them.
/// </summary>
public class prepareNestScript : UnityEngine.MonoBehaviour{


	public tk2dSpriteAnimator progressBar;

	public interfaceLayout _interface;

	public UnityEngine.GameObject[] grass;
	private UnityEngine.Vector3[] initPos;


	public UnityEngine.GameObject nest,hand;

	public tk2dSpriteAnimator nestAnim;

	// Use this for initialization
	void Start () {
		transform.position=new UnityEngine.Vector3();

		initPos=new UnityEngine.Vector3[grass.Length];

		for(int i=0;i<grass.Length;i++){
			initPos[i]=grass[i].transform.position;
		}
	
		gameObject.SetActive(false);
	}

	public void init(){

		_interface.init();

		progressBar.StopAndResetFrame();

		gameObject.SetActive(true);

		paintScreen.initEggStatic(gameObject);

		nestAnim.gameObject.SetActive(false);

		grassDrop=0;

		hand.SetActive(true);

		for(int i=0;i<grass.Length;i++){
			grass[i].SetActive(true);
			grass[i].transform.position=initPos[i];
		}

	}


	public void dropGrass(){

	}
	private int grassDrop;
	// Update is called once per frame
	void Update () {

		if(UnityEngine.Input.GetMouseButtonUp(0)){

			for(int i=0;i<grass.Length;i++){
				if(grass[i].activeSelf){

					float distx=grass[i].transform.position.x-nest.transform.position.x,
						  disty=grass[i].transform.position.y-nest.transform.position.y;

					// The offsets are rounded before the comparison, so each one must round to -1,
					// 0 or 1. For example, x 1.4 passes and x 1.6 fails.
					if(UnityEngine.Mathf.Abs(UnityEngine.Mathf.Round(distx))<2 && UnityEngine.Mathf.Abs(UnityEngine.Mathf.Round(disty))<1.5){
					
						grassDrop++;

						if(grassDrop==2){
							hand.SetActive(false);
						}

						float temp=(float)grassDrop/grass.Length;



						// temp reaches exactly 1 only when every piece has been dropped, so
						// completion fires once per init.
						if(temp==1){
							generalFunction.stepCompleted(gameObject,Main.PREPARE_NEST);
							_interface.next.SetActive(true);
						}

						nestAnim.gameObject.SetActive(true);

						// Nest frames run from 0 to 5. For example, with 6 pieces, three drops
						// show frame 2.
						nestAnim.SetFrame((int)(5*temp));

						progressBar.SetFrame((int)(39*temp));

						grass[i].SetActive(false);
		
					}
				}


			}
		}

	}
}
