/// <summary>
/// Static hooks called by the step screens. screenStarted logs a page view named by
/// Main.getScreenName through GoogleAnalytics, stepCompleted plays the chime, and screenEnded does
/// nothing. The screen argument is not read.
/// </summary>
public class generalFunction : UnityEngine.MonoBehaviour{

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public static void screenStarted(UnityEngine.GameObject screen,int screenID){

		GoogleAnalytics.Instance.LogPageView(Main.getScreenName(screenID));

	}

	public static void stepCompleted(UnityEngine.GameObject screen,int screenID){
		soundHandler.myInstance.playSound(soundHandler.myInstance.chime);
	}

	public static void screenEnded(UnityEngine.GameObject screen,int screenID){
		

	}
}
