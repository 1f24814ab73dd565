/*
 * Each frame, bobs the object up and down on a sine wave and eases its roll toward the device's
 * sideways tilt.
 */
using UnityEngine;

public class seaScript : MonoBehaviour {
	private float waveSin;

	void Start () {
	}

	void Update () {
        float sinus = Mathf.Sin(waveSin);
        // A sideways tilt reading of 0.5 gives a 15 degree target roll.
        Vector3 heelingAngle = new Vector3(0, 0, Input.acceleration.x * 30);

        // The phase advances per frame, not per second, so the bobbing speed follows the frame
        // rate.
        waveSin += 0.02f;

        gameObject.transform.localPosition = new Vector3(0, sinus * 0.1f);
        gameObject.transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, Quaternion.Euler(heelingAngle), 0.3f);
	}
}
