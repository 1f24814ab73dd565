/*
 * Bobs a trash item up and down around a recorded home position. firstInit must record that
 * position before init or Update use it, since both read it.
 */
using System;
using UnityEngine;
public class floatingTrashScript : MonoBehaviour
{
	
	private Vector3 initPos;
	
	private float sin;
	
	void Start ()
	{
	}
	
	public void firstInit(){
		this.initPos = base.gameObject.transform.position;
	}
	
	public void init(){
		base.gameObject.SetActive(true);
		base.gameObject.transform.position = this.initPos;
		// Random starting phase between 0 and 1 radian so items do not bob together.
		sin = UnityEngine.Random.value;
	}
	
	
	void Update ()
	{
		Vector3 v3 = this.initPos;
		
		// Amplitude of 0.2. The phase rises by 0.02 each frame, so one full bob takes about 314
		// frames.
		v3.y = v3.y + Mathf.Sin(sin)*.2f;
		
		base.gameObject.transform.position = v3;
		
		sin+=0.02f;
	}
}
