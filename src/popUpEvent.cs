using UnityEngine;

public class popUpEvent : MonoBehaviour {

	public bool shouldClose;
	public GameObject mainPopup;

	// Use this for initialization
	void Start () {
	
	}

	public void startAdvEvent() {
	}
	
	public void closeAdvEvent() {

		if(shouldClose) {
			mainPopup.SetActive(false);
		}else{
			this.gameObject.SetActive(false);
		}

		Debug.Log("close");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
