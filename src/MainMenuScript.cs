/*
 * Places the main menu buttons at fixed fractions of the camera's width and height and sets the
 * character's next action to "idle" each time Main opens the menu. Start hides the object and
 * moves it to the origin.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {

	public GameObject parentBut;
	public GameObject playBut;
	public GameObject moreGamesBut;
	
	public bgScript bg;

	//guide
	public static bool showGuide = true;

	// Use this for initialization
	void Start () {		
		//set active screen
		gameObject.SetActive(false);
		gameObject.transform.position = new Vector3(0,0,0);
	}
	
	public void init(){
		// With screenCamWidth 10 and height 6, the parental button lands at (3.8, 2.58), play at
		// (3.8, -2.118) and more games at (-2.5, -1.968); the two-argument Vector3 leaves z at 0.
		parentBut.transform.position 	= new Vector3( 0.38f*pixelPerfectScript.screenCamWidth,0.43f*pixelPerfectScript.screenCamHeight);
		playBut.transform.position 	= new Vector3( 0.38f*pixelPerfectScript.screenCamWidth,Main.bottomLimit*pixelPerfectScript.screenCamHeight);
		moreGamesBut.transform.position	= new Vector3(-0.25f*pixelPerfectScript.screenCamWidth,(Main.bottomLimit+0.025f)*pixelPerfectScript.screenCamHeight);
		charHandler.nextActionStatic = "idle";
	}
	
	
	// Update is called once per frame
	void Update () {
		
	}
}
