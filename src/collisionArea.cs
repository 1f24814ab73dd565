/*
 * Tests whether a position falls within a fixed radius of one or of any of four marker points.
 * Start caches the markers' local positions and then hides them, so Start must run before either
 * test. Each test adds this object's current local position to the cached offset, so the targets
 * follow the object as it moves.
 */
using UnityEngine;
using System.Collections;

public class collisionArea : MonoBehaviour
{
	public GameObject point1,point2,point3,point4;
	
	/// <summary>
	/// The four marker offsets, stored as Vector2 in the order point1 to point4.
	/// </summary>
	private ArrayList points;
	
	private Vector3 parentPos;
	
	/// <summary>
	/// Radius of the hit zone around each marker.
	/// </summary>
	public float threshold = 0.2f;
	
	void Start ()
	{
		
		points = new ArrayList();
		
		points.Add(new Vector2(point1.transform.localPosition.x,point1.transform.localPosition.y));
		points.Add(new Vector2(point2.transform.localPosition.x,point2.transform.localPosition.y));
		points.Add(new Vector2(point3.transform.localPosition.x,point3.transform.localPosition.y));
		points.Add(new Vector2(point4.transform.localPosition.x,point4.transform.localPosition.y));
		
		point1.SetActive(false);
		point2.SetActive(false);
		point3.SetActive(false);
		point4.SetActive(false);
		
	}
	
	/// <summary>
	/// pointID indexes the cached list, so only 0 to 3 are valid. Zone 0 is point1. For example, a
	/// marker at (1,0), a parent at the origin and a position of (1.1,0.1) give a distance of about
	/// 0.141, which counts as a hit.
	/// </summary>
	public bool pointIDTest(int pointID,Vector3 po){
		    this.parentPos = this.gameObject.transform.localPosition;
			
				
				Vector2 point = (Vector2)points[pointID];
				
				float dx = po.x - point.x - parentPos.x;
				float dy = po.y - point.y -parentPos.y;
				float d = Mathf.Sqrt(dx*dx + dy*dy);
				
				if(d <= threshold)
				{
					return true;
				}
		
		
		return false;
	}
	
	/// <summary>
	/// Returns true on the first of the four markers within the threshold, and false if none are.
	/// </summary>
	public bool testPoint(Vector3 po){
		    this.parentPos = this.gameObject.transform.localPosition;
			for(int i=0;i<4;i++){
				
				Vector2 point = (Vector2)points[i];
				
				float dx = po.x - point.x - parentPos.x;
				float dy = po.y - point.y -parentPos.y;
				float d = Mathf.Sqrt(dx*dx + dy*dy);
				
				if(d <= threshold)
				{
					return true;
				}
			}
		
		
		return false;
	}
	
	void Update ()
	{
	}
}
