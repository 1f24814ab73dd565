/*
 * Shows a full-screen splash, then opens the main menu once the house ads are ready or seven
 * seconds after the level loads.
 */
using UnityEngine;

public class splashHandler : MonoBehaviour {

	public Main main;
	public tk2dSprite skin;
	public tk2dCamera cam;

	// Use this for initialization
	void Start () {
		this.transform.position = new Vector3();
		this.gameObject.SetActive(false);
	}

	public void init(){

		// Stretches each axis separately: a 4.8-wide screen over a 2.4-wide sprite gives an x
		// scale of 2.
		skin.scale = new Vector3(cam.ScreenExtents.width/skin.GetUntrimmedBounds().size.x, cam.ScreenExtents.height/skin.GetUntrimmedBounds().size.y,1);

		this.gameObject.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		if(AVHouseAdManager.ready || Time.timeSinceLevelLoad > 7){
			main.initMainMenu();
			this.gameObject.SetActive(false);
		}
	}
}
