/*
 * Runs the character-selection screen. init moves the play button into place and hides it along
 * with the four highlight objects. Picking a character plays a click, shows only that character's
 * highlight, reveals the play button and stores IDs 1 to 4 in Main.charID, where charHandler and
 * furScript turn them into sprite frames 0 to 3. initGame passes the start of play on to Main.
 */
using UnityEngine;
public class charSelectScript : MonoBehaviour
{
	
	public GameObject playButton;
	
	public GameObject char1;
	public GameObject char2;
	public GameObject char3;
	public GameObject char4;
	
	void Start ()
	{
		this.gameObject.SetActive(false);
		this.gameObject.transform.position = new Vector3();
	}
	
	public void init(){
		// Places the play button at 0.38 of the camera width and at Main.bottomLimit of its
		// height.
		this.playButton.transform.position = new Vector3(0.38f*pixelPerfectScript.screenCamWidth,Main.bottomLimit*pixelPerfectScript.screenCamHeight);
		this.playButton.SetActive(false);
		this.char1.SetActive(false);
		this.char2.SetActive(false);
		this.char3.SetActive(false);
		this.char4.SetActive(false);
	}
	
	
	
	void Update ()
	{
	}
	
	/// <summary>
	/// Hides all four highlights before showing the chosen one, so exactly one stays visible even
	/// when the choice changes.
	/// </summary>
	private void charSelected(int id,GameObject obj){
		this.playButton.SetActive(true);
		this.char1.SetActive(false);
		this.char2.SetActive(false);
		this.char3.SetActive(false);
		this.char4.SetActive(false);
		obj.SetActive(true);
		Main.charID = id;
	}
	
	public void selectChar1(){
		soundHandler.myInstance.playSound(soundHandler.myInstance.button);
		this.charSelected(1,char1);
	}
	
	public void selectChar2(){
		soundHandler.myInstance.playSound(soundHandler.myInstance.button);
		this.charSelected(2,char2);
	}
	
	public void selectChar3(){
		soundHandler.myInstance.playSound(soundHandler.myInstance.button);
		this.charSelected(3,char3);
	}
	
	public void selectChar4(){
		soundHandler.myInstance.playSound(soundHandler.myInstance.button);
		this.charSelected(4,char4);
	}
	
	public void initGame(){
		Main.instance.initGame();
	}
}
