/*
 * Shows a full-screen list of other games. initDisplay stretches the header, footer and background
 * to the screen edges. open shows the panel and, until a load has finished, starts init, which
 * downloads a JSON list for packageName. init stacks one button per entry under the scroll
 * content, loads their icons and then sets the scroll length. close hides the panel and brings
 * prevScreen back at the origin.
 */
using UnityEngine;
using System.Collections;

public class moreGamesScript : MonoBehaviour {
	public GameObject prevScreen ;
	public string packageName;
	int iconNumber;
	
	public static float initPos = 0;
	/// <summary>
	/// Static, so every instance shares it; it starts at 1, goes up by one per button and is never
	/// reset here.
	/// </summary>
	public static int listNum = 1;
	
	public tk2dTiledSprite header;
	public tk2dTiledSprite footer;
	public tk2dTiledSprite bg;
	
	public moreGamesButScript button;
	public tk2dUIScrollableArea scroll;
	public GameObject content;


	// Use this for initialization
	void Start () {		
		transform.position = new Vector3(0,0);	
		this.gameObject.SetActive(false);
	}
	
	public void initDisplay(){

		Vector3 top = new Vector3(0.0f, tk2dCamera.Instance.ScreenExtents.yMax);
		Vector3 bottom = new Vector3(0.0f, tk2dCamera.Instance.ScreenExtents.yMin);
		
		
		// Both bars take the screen resolution's width, with heights of 95 for the header and 109
		// for the footer.
		Vector2 header_userDefinedDims = new Vector2(Screen.currentResolution.width,95.0f);
		Vector2 footer_userDefinedDims = new Vector2(Screen.currentResolution.width,109.0f);
		
	
		
		header.transform.position = top;
		footer.transform.position = bottom;
		bg.transform.position = new Vector3(0,0);
		
		header.dimensions = header_userDefinedDims;
		footer.dimensions = footer_userDefinedDims;
		

		bg.dimensions = new Vector2(Screen.currentResolution.width,Screen.currentResolution.height);
		Debug.Log(bg.dimensions);
	}
	
	IEnumerator init () {	
		Debug.Log(bg.dimensions); 
		// The first row sits 0.22 below the header's y.
		initPos = header.transform.position.y  - .22f;

		Debug.Log("loading start "+packageName);
		WWW fetcher = new WWW("http://moregames.example/a/websites/android/moregames/json.php?game="+packageName+"&service=YOUR_SERVICE_ID");
		 
		yield return fetcher;
		
		Debug.Log("loading end");
		Debug.Log(fetcher.text);
		
		// Leaves before loaded is set, so the next open fetches again.
		if (!string.IsNullOrEmpty(fetcher.error)) yield break;
		// Each element of the list is read for its name, icon, package and description fields.
		JSONObject data= new JSONObject(fetcher.text, -2, false, false);
		
		
		iconNumber = data.list.Count;
		Debug.Log(iconNumber);
	

		ArrayList buttonList = new ArrayList();
		
	    for(int i=0;i < iconNumber;i++)
	    {
			JSONObject game = data[i];
			string gameName = game.GetField("name").str;
			string iconUrl = game.GetField("icon").str;
			string package = game.GetField("package").str;
			string gameDesc = game.GetField("description").str;
			
			
			// Each row is 1.4 units lower per listNum: a listNum of 1 gives initPos-1.4 and 2
			// gives initPos-2.8. The parity passed to updateDisplay alternates the rows.
			Object newButton = Instantiate(button, new Vector3(0,initPos-(listNum*1.4f)), Quaternion.identity);
			moreGamesButScript but = newButton as moreGamesButScript;
			
			but.title = gameName;
			but.description = gameDesc;
			
			but.icon_url = iconUrl;
			but.package = package;
			but.updateDisplay((listNum % 2) == 0);
			but.transform.parent = content.transform;
			
			listNum++;
			
			buttonList.Add(but);
			
	    }
		
		// Icons load in a second pass, after every button has been created and parented.
		for (int i = 0; i < buttonList.Count;i++){
			Debug.Log("load icon "+i);
			moreGamesButScript but = (moreGamesButScript)buttonList[i];
			but.loadIcon();
		}
		
		/// max length calc
		scroll.ContentLength = ((listNum - 2) * 1.09f) - 0.55f;
		
		// Stops later opens from starting init again.
		loaded = true;
	}
	
	public void open(){
		this.gameObject.SetActive(true);
		if (!loaded){
			StartCoroutine(init());
		}
	}
	
	public void close (){
		if (!loaded){
			StopCoroutine("init");
		}
		if (prevScreen != null){
			prevScreen.transform.position = new Vector3(0,0);
			prevScreen.SetActive(true);
		}
		this.gameObject.SetActive(false);
	}
	
	private bool loaded;
	
	
	
	// Update is called once per frame
	void Update () {
	}
}
