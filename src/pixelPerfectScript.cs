/*
 * Shows the bottom-centre banner and derives the camera width and height in world units from the
 * screen resolution, capped at 480 by 800 pixels at 100 pixels per unit.
 */
using UnityEngine;

public class pixelPerfectScript : MonoBehaviour {

	public static float pixelPerUnit = 100;
	public static float screenCamWidth;
	public static float screenCamHeight;

	// Use this for initialization
	void Start () {
		AVAdMobManager.Instance.ShowBannerWithConfiguration(AVAdPositionConfiguration.eAdConfigBottomCenter);

		// A 1080x1920 screen gives 4.8 by 8.0; a 320x480 screen gives 3.2 by 4.8.
		screenCamWidth = Mathf.Min(480, Screen.currentResolution.width)/pixelPerUnit;
		screenCamHeight = Mathf.Min(800, Screen.currentResolution.height)/pixelPerUnit;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
