/// <summary>
/// Turns this object's movement in the XY plane into a drag strength, result, that other screens
/// read. Squared step lengths are summed over three frames (one sampling frame plus delayMax
/// counting frames). On the sampling frame, the excess over threshold is scaled and capped at
/// maxResult. If movement was small or the position lies outside testArea, result decays by 0.49
/// instead.
/// </summary>
public class draggerUtil : UnityEngine.MonoBehaviour{

private UnityEngine.Vector3 prevPos;

public float result,threshold=0.02f,multiplier=17f;



static float globalSetting=100f;

public collisionArea testArea;

public bool activated=true;


	
	void Start () {
		prevPos=gameObject.transform.position;
	}

static float maxResult=10f;
private int delay=0;

private float dist;
	void Update () {
		if(activated){
		if(delay==0){
			UnityEngine.Vector3 temp=gameObject.transform.position;


			float dX=temp.x-prevPos.x;
			float dY=temp.y-prevPos.y;

			// This is a sum of squared steps, not a distance. With threshold 0.02, a dist of 0.1
			// gives 0.08*17*100 = 136, which is capped to 10.
			dist+=(dX*dX+dY*dY);
			if(dist>threshold){
				if(testArea==null){
					result=UnityEngine.Mathf.Min(maxResult,(dist-threshold)*multiplier*globalSetting);
				}else{
					if(testArea.testPoint(temp)){
						result=UnityEngine.Mathf.Min(maxResult,(dist-threshold)*multiplier*globalSetting);
					}else{
					result=result*0.49f;
					}
				}
			}else{
				result=result*0.49f;
			}

			dist=0;

			prevPos=temp;

			delay=delayMax;

		}else{
			UnityEngine.Vector3 temp=gameObject.transform.position;


			float dX=temp.x-prevPos.x;
			float dY=temp.y-prevPos.y;

			dist+=(dX*dX+dY*dY);

			prevPos=temp;

			delay--;

		}
		}
		// The tk2dUIDragItem is switched only when activated changes, so deactivating also stops
		// dragging.
		if(activated!=currentActivate){
			currentActivate=activated;
			gameObject.GetComponent<tk2dUIDragItem>().enabled=currentActivate;
		}
	}

private int delayMax=2;

private bool currentActivate=true;

}
