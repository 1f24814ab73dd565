/*
 * Moves the object's x and y around the targets in a loop: it glides to the next point over timer
 * seconds, holds for waitTimer seconds, then advances, wrapping from the last point to the first.
 */
using UnityEngine;

public class moveToPointsScript : MonoBehaviour {

	public Vector2[] targets;
	public float timer;
	public float waitTimer;

	private float step = 0;
	private float wait = 0;

	private Vector2 lastTarget;
	private Vector2 nextTarget;

	private int currentQueue = 0;

	// Use this for initialization
	void Start () {
		updateTarget();
	}

	void updateTarget(){

		if(targets.Length > 0){
			lastTarget = targets[currentQueue];
			currentQueue++;
			currentQueue = currentQueue%targets.Length;

			nextTarget = targets[currentQueue];

			step = Time.time + timer;
			wait = Time.time + timer + waitTimer;
		}

	}

	// Update is called once per frame
	void Update () {

		if(step > Time.time){
			Vector3 pos = gameObject.transform.position;
			// The factor (step - Time.time)/timer runs from 1 down to 0, so the position goes from
			// lastTarget to nextTarget; z is left unchanged.
			Vector2 targetlerp = Vector2.Lerp(nextTarget, lastTarget, (step-Time.time)/timer);

			pos.x = targetlerp.x;
			pos.y = targetlerp.y;
			gameObject.transform.position = pos;
		}else{
			if(Time.time > wait){
				updateTarget();
			}
		}
	
	}
}
