public class patternScript : UnityEngine.MonoBehaviour{

	
	public paintScreen paint;

	// Use this for initialization
	void Start () {
	
	}
	
	public void colorize(){
		if(paint==null){
			return;
		}

		paint.paintObj(GetComponent<tk2dSprite>());
		
		
	}

	// Update is called once per frame
	void Update () {
	}
}
