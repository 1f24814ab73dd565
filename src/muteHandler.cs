using UnityEngine;

public class muteHandler : MonoBehaviour {

	public GameObject cross;

	private static bool soundEnabled = true;
	// Use this for initialization
	void Start () {
		cross.SetActive(!soundEnabled);
	}
	
	public void soundToggle(){

		soundEnabled = !soundEnabled;

		if(soundEnabled){
			AudioListener.volume = 1;
		}else{
			AudioListener.volume = 0;
		}

		cross.SetActive(!soundEnabled);
	}

	// Update is called once per frame
	void Update () {
		cross.SetActive(!soundEnabled);
	}
}
