/*
 * Runs the egg painting screen: Start hides it, records the egg's starting transform and publishes
 * the egg through the static eggStatic. init lays out the interface, shows next, activates the
 * screen and calls resetEgg, which puts the egg back under this screen, recolours each pattern
 * group, shows pattern 1 and enables painting. The select methods set the brush colour and sprite
 * that paintObj applies. initEggStatic moves the egg onto another screen and turns painting off
 * until the next resetEgg.
 */
using UnityEngine;

public class paintScreen : MonoBehaviour {

	public tk2dSpriteAnimator progressBar;

	public interfaceLayout _interface;

	public static GameObject eggStatic;
	public GameObject eggBase;
	public GameObject pattern1;
	public GameObject pattern2;
	public GameObject pattern3;
	public GameObject pattern4;
	public tk2dSprite brush;

	public tk2dSprite[] patternGroup1;
	public tk2dSprite[] patternGroup2;
	public tk2dSprite[] patternGroup3;
	public tk2dSprite[] patternGroup4;

	/// <summary>
	/// Static so that the static initEggStatic can switch it off; it starts false, so paintObj does
	/// nothing before resetEgg runs.
	/// </summary>
	private static bool canPaint;

	private Color activeColor = Color.red;

	private Vector3 defaultEggPos;
	private Vector3 defaultEggScale;

	// Use this for initialization
	void Start () {

		progressBar.gameObject.SetActive(false);

		this.transform.position = new Vector3();
		this.gameObject.SetActive(false);

		defaultEggPos = eggBase.transform.position;
		defaultEggScale = eggBase.transform.localScale;

		// initEggStatic reads this field, so it must not be called before this Start has run.
		eggStatic = eggBase;
	
	}

	public void resetEgg(){
		eggBase.transform.position = defaultEggPos;
		eggBase.transform.localScale = defaultEggScale;
		// Takes the egg back from whichever screen initEggStatic attached it to.
		eggBase.transform.parent = this.transform;

		foreach(tk2dSprite sprite in patternGroup1){
			sprite.color = Color.yellow;
		}

		foreach(tk2dSprite sprite in patternGroup2){
			sprite.color = Color.red;
		}

		foreach(tk2dSprite sprite in patternGroup3){
			sprite.color = Color.blue;
		}

		foreach(tk2dSprite sprite in patternGroup4){
			sprite.color = Color.green;
		}

		activatePattern1();
		canPaint = true;
	}

	public static void initEggStatic(GameObject myScreen){
		canPaint = false;
		eggStatic.transform.parent = myScreen.transform;
		// Local to the new parent, so the shrunk egg sits down and to the left of that parent's
		// origin.
		eggStatic.transform.localPosition = new Vector3(-1.8f, -0.7f);
		eggStatic.transform.localScale = new Vector3(0.3f,0.3f,1);

	}

	public void init(){

		_interface.init();
		_interface.next.SetActive(true);

		this.gameObject.SetActive(true);

		resetEgg();
	}

	/// <summary>
	/// Lets each activatePattern method leave exactly one of the four patterns visible.
	/// </summary>
	private void hidePattern(){
		pattern1.SetActive(false);
		pattern2.SetActive(false);
		pattern3.SetActive(false);
		pattern4.SetActive(false);

	}

	public void activatePattern1(){
		hidePattern();
		pattern1.SetActive(true);
	}

	public void activatePattern2(){
		hidePattern();
		pattern2.SetActive(true);
	}

	public void activatePattern3(){
		hidePattern();
		pattern3.SetActive(true);
	}

	public void activatePattern4(){
		hidePattern();
		pattern4.SetActive(true);	
	}

	public void selectRed(){
		activeColor = Color.red;
		brush.SetSprite(brush.GetSpriteIdByName("brush_red"));
	}

	public void selectYellow(){
		activeColor = Color.yellow;
		brush.SetSprite(brush.GetSpriteIdByName("brush_yellow"));
	}

	public void selectGreen(){
		activeColor = Color.green;
		brush.SetSprite(brush.GetSpriteIdByName("brush_green"));
	}

	public void selectBlue(){
		activeColor = Color.blue;
		brush.SetSprite(brush.GetSpriteIdByName("brush_blue"));
	}

	public void paintObj(tk2dSprite obj){
		if(canPaint){
			obj.color = activeColor;		
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
