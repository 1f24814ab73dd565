/// <summary>
/// Drives the dress-up screen. init clears the outfit through dressUnitScript, shows the main
/// panel, and places panels and buttons relative to the camera size from pixelPerfectScript. The
/// initXPanel methods switch which of the four panels is shown. Each one first hides all four, so
/// exactly one panel is active afterwards.
/// </summary>
public class dressScript : UnityEngine.MonoBehaviour{

	public bgScript bg;

	public UnityEngine.GameObject mainPanel,item1Panel,item2Panel,item3Panel;

	public dressUnitScript dress;

	public UnityEngine.GameObject next,moreGames;


	// Use this for initialization
	void Start () {
		gameObject.SetActive(false);
		
		transform.position=new UnityEngine.Vector3();
	}

	public void init(){

		dress.reset();

		initMainPanel();
		paintScreen.initEggStatic(gameObject);

		// X positions are fractions of screenCamWidth, so the layout follows camera width. The
		// panel heights of 0 and 0.6 are fixed world units.
		mainPanel.transform.position=new UnityEngine.Vector3(0.36f*pixelPerfectScript.screenCamWidth,0);
		item1Panel.transform.position=new UnityEngine.Vector3(0.32f*pixelPerfectScript.screenCamWidth,0.6f);
		item2Panel.transform.position=new UnityEngine.Vector3(0.32f*pixelPerfectScript.screenCamWidth,0.6f);
		item3Panel.transform.position=new UnityEngine.Vector3(0.32f*pixelPerfectScript.screenCamWidth,0.6f);

		next.transform.position=new UnityEngine.Vector3(0.38f*pixelPerfectScript.screenCamWidth,Main.bottomLimit*pixelPerfectScript.screenCamHeight);
		moreGames.transform.position=new UnityEngine.Vector3(-0.31f*pixelPerfectScript.screenCamWidth,0.38f*pixelPerfectScript.screenCamHeight);
	}

	private void closePanels(){

		mainPanel.SetActive(false);
		item1Panel.SetActive(false);
		item2Panel.SetActive(false);
		item3Panel.SetActive(false);
	}

	public void initMainPanel(){
		closePanels();
		mainPanel.SetActive(true);
	}
	public void initItem1Panel(){
		closePanels();
		item1Panel.SetActive(true);
	}

	public void initItem2Panel(){
		closePanels();
		item2Panel.SetActive(true);
	}

	public void initItem3Panel(){
		closePanels();
		item3Panel.SetActive(true);
	}
	// Update is called once per frame
	void Update () {
	}
}
