/*
 * Lists scale modes: width only, height only, both, or none.
 */
using UnityEngine;

public enum AVScaleType
	{
		Width, Height, Both, NoScale
	}
