/// <summary>
/// Runs the preening step. init shows every feather, and each featherScript.picked calls
/// pickFeather. pickFeather recounts hidden feathers from scratch, updates progress, and completes
/// the step when all are hidden.
/// </summary>
public class preenScript : UnityEngine.MonoBehaviour{

	public UnityEngine.GameObject hand;
	public tk2dSpriteAnimator progressBar;

	public interfaceLayout _interface;

	public featherScript[] feathers;
	// Use this for initialization
	void Start () {
		transform.position=new UnityEngine.Vector3();
		gameObject.SetActive(false);
	}

	public void init(){
		paintScreen.initEggStatic(gameObject);

		gameObject.SetActive(true);
		_interface.init();

		progressBar.StopAndResetFrame();

		foreach(featherScript fe in feathers){
			fe.init();
		}

		hand.SetActive(true);

	}

	private int featherPicked;

	public void pickFeather(){
		featherPicked=0;

		foreach(featherScript fe in feathers){
			if(!fe.gameObject.activeSelf){
				featherPicked++;
				hand.SetActive(false);
			}
		}

		// For example, 3 of 8 picked gives (int)(39*0.375), which is frame 14.
		float temp=featherPicked/(float)feathers.Length;

		UnityEngine.Debug.Log(featherPicked+"/"+feathers.Length+" "+temp);

		progressBar.SetFrame( (int)(39*temp));

		if(featherPicked==feathers.Length){

			generalFunction.stepCompleted(gameObject,Main.PREEN);

			_interface.next.SetActive(true);
		}
	}
	// Update is called once per frame
	void Update () {
	}
}
