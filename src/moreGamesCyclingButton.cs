/*
 * Every timeBetweenAds seconds, puts the next two names from adNames on the two sprites and wraps
 * back to the start at the end of the list. openUrl logs an analytics event and then opens url.
 */
using UnityEngine;

public class moreGamesCyclingButton : MonoBehaviour {
	public tk2dSprite ad01;
	public tk2dSprite ad02;
	
	public string url;
	
	public string[] adNames;

	public float timeBetweenAds;
	private float deltaTime;
	private int currentAdShown;

	// Use this for initialization
	void Start () {
		deltaTime = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
		deltaTime += Time.deltaTime;
		
		if (deltaTime >= timeBetweenAds){
			deltaTime = 0.0f;

			string ad;
			
			// With three names, the ticks show 0 and 1, then 2 and 0, then 1 and 2.
			if (currentAdShown < adNames.Length){
				ad = adNames[currentAdShown];
			}
			else{
				currentAdShown = 0;
				ad = adNames[currentAdShown];
			}
			currentAdShown ++;
			
			string ad2;
			
			if (currentAdShown < adNames.Length){
				ad2 = adNames[currentAdShown];
			}
			else{
				currentAdShown = 0;
				ad2 = adNames[currentAdShown];
			}
			currentAdShown ++;
			
			
			
			ad01.SetSprite(ad);
			ad02.SetSprite(ad2);
		}
	}
	
	void openUrl(){
		GoogleAnalytics.Instance.LogEvent("more games", "pressed" ,string.Empty, 0);
		Application.OpenURL(url);
	}
}
