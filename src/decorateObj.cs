/*
 * Wraps a draggable decoration so its drag component can be turned on or off. When a drag starts
 * while the component is enabled, it writes a log line.
 */
using UnityEngine;
public class decorateObj : MonoBehaviour
{
     public tk2dUIDragItem dragger;
	
	 public int id;
	 
	 void Start ()
	 {
	 }
	 
	 public void startDrag(){
	   if(dragger.enabled){
	     UnityEngine.Debug.Log("start");
	   }
	 }
	 
	 public void setEnabled(bool toggle){
	   dragger.enabled = toggle;
	 }
	 
	 public void stopDrag(){
	 }
	 
	 void Update ()
	 {
	 }
}
