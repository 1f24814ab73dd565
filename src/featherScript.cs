/// <summary>
/// A feather on the preen screen. init shows it with the sprite for Main.charID, and picked hides
/// it, plays a sound and has preenScript recount the picked feathers.
/// </summary>
public class featherScript : UnityEngine.MonoBehaviour{


	public preenScript preenScreen;

	public UnityEngine.GameObject parent;

	public tk2dSprite skin;
	// Use this for initialization
	void Start () {
		gameObject.transform.parent=parent.transform;
	}

	public void init(){
		gameObject.SetActive(true);

		skin.SetSprite(skin.GetSpriteIdByName("feather"+Main.charID));
	}

	public void picked(){
		soundHandler.myInstance.boing.Play();
		gameObject.SetActive(false);
		preenScreen.pickFeather();
	}
	// Update is called once per frame
	void Update () {
	}
}
