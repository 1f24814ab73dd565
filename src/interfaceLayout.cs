/*
 * Places the bar, next, more-games and mute objects at fractions of the camera extent computed by
 * pixelPerfectScript, then hides next until a caller shows it again.
 */
using UnityEngine;

public class interfaceLayout : MonoBehaviour {

	public GameObject bar;
	public GameObject next;
	public GameObject moreGames;
	public GameObject mute;

	// Use this for initialization
	void Start () {
	
	}

	public void init(){

		// Needs pixelPerfectScript.Start to have run first, or every extent is 0 and all four
		// objects land on the origin; with a width of 4.8, mute sits at x 2.352.
		mute.transform.position = new Vector3(0.49f*pixelPerfectScript.screenCamWidth, 0.49f*pixelPerfectScript.screenCamHeight);
		bar.transform.position = new Vector3(-0.49f*pixelPerfectScript.screenCamWidth, 0.49f*pixelPerfectScript.screenCamHeight);
		next.transform.position = new Vector3(0.38f*pixelPerfectScript.screenCamWidth, Main.bottomLimit*pixelPerfectScript.screenCamHeight);
		moreGames.transform.position = new Vector3(-0.31f*pixelPerfectScript.screenCamWidth, 0.34f*pixelPerfectScript.screenCamHeight);

		next.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
