public class eggScript : UnityEngine.MonoBehaviour{
public playScript screen;

public tk2dSprite skin;

	public int initLayer;
	// Use this for initialization
	void Start () {
	initLayer=skin.SortingOrder;
	}
	
	public void pickedUp(){
	screen.collectEgg(this);
	}
	// Update is called once per frame
	void Update () {
	}
}
