using UnityEngine;

public class removeOnAnimComplete : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void destroy(){
		Destroy(this.gameObject);		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
