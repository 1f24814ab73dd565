/*
 * Declares message box answers, box kinds, and the callback that receives an answer.
 */
using UnityEngine;

public enum AVMsgBoxResponse
	{
		YES, 
		NO,
		OK
	}
	
	public enum AVMsgBoxType
	{
		YES_NO,
		OK
	}
	
	public delegate void AVMsgBoxHandler(AVMsgBoxResponse response);
