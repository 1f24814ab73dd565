/*
 * Serves as an empty background component whose Start, init and Update do nothing.
 */
using UnityEngine;

public class bgScript : MonoBehaviour
{
	
	
	
	
	
	
	void Start ()
	{
	}
	
	public void init(){
		
		
		
	}
	
	
	void Update ()
	{
	}
}
