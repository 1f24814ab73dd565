/*
 * Runs the towel-buffing step across two target zones. While the towel is dragged, its movement
 * adds time to whichever zone its position lies inside (points 0 and 1 of the collision area).
 * Each zone's time is capped at 150, after which its check mark appears and its arrow hides. The
 * two totals drive one progress bar, and the step is reported once and the next button shown when
 * the bar is nearly full. init resets everything and restarts the towel's idle animation, which
 * startDrag stops.
 */
using UnityEngine;
public class buffScript : MonoBehaviour
{
	
	public draggerUtil towel;
	
	public tk2dSpriteAnimator progressBar;
	
	public GameObject rightArrow;
	public GameObject leftArrow;
	
	public GameObject checkLeft;
	public GameObject checkRight;
	
	public interfaceLayout _interface;
	
	private int leftBuffTime;
	
	private int rightBuffTime;
	
	/// <summary>
	/// Per-zone maximum, so 300 in total fills the bar.
	/// </summary>
	private int buffTimeMax = 150;
	
	private bool isDragged = false;
	
	void Start ()
	{
		this.transform.position = new Vector3();
		this.gameObject.SetActive(false);
	}
	
	public void startDrag(){
		this.towel.gameObject.GetComponent<Animation>().Stop();
		this.isDragged  = true;
	}
	
	public void init(){
		
		charHandler.nextActionStatic = "idle";
		this.leftBuffTime = 0;
		this.rightBuffTime = 0;
		this.rightArrow.SetActive(true);
		this.leftArrow.SetActive(true);
		this.towel.gameObject.GetComponent<Animation>().Play();
		this._interface.init();
		this.progressBar.SetFrame(0);
		this.checkLeft.SetActive(false);
		this.checkRight.SetActive(false);
	}
	
	
	
	void Update ()
	{
		if(!isDragged){
			return ;
		}
		// Combined progress scaled to 0 to 40. For example, 75 + 75 gives 40*150/300 = 20.
		int frame = (40*(this.leftBuffTime+ this.rightBuffTime))/(this.buffTimeMax*2);
		
		// Completion triggers at frame 39 rather than 40, which first happens when the combined
		// time reaches 293 (40*293/300 = 39).
		if(frame>=39){
			// next stays hidden until the first completion, so stepCompleted fires once for each
			// init.
			if(!this._interface.next.activeSelf){
				generalFunction.stepCompleted(this.gameObject,Main.BUFF);
			}
			this._interface.next.SetActive(true);
			this.progressBar.SetFrame(39);
		}else{
			this.progressBar.SetFrame(frame);
		}
		
		// The cap is applied on the update after a zone passes 150, since a single update can add
		// up to 3. A full zone is clamped and stops counting.
		if(this.leftBuffTime>=this.buffTimeMax){
			this.leftBuffTime = this.buffTimeMax;
			this.checkLeft.SetActive(true);
			this.leftArrow.SetActive(false);
		}else if(this.towel.testArea.pointIDTest(0,this.towel.transform.position)){
			soundHandler.myInstance.brush.volume = 1;
			// Movement for each update is capped at 3, the same as in brushing.
			leftBuffTime+=(int)Mathf.Min(3,this.towel.result);
		}
		if(this.rightBuffTime>=this.buffTimeMax){
			this.rightBuffTime = this.buffTimeMax;
			this.checkRight.SetActive(true);
			this.rightArrow.SetActive(false);
		}else if(this.towel.testArea.pointIDTest(1,this.towel.transform.position)){
			this.rightBuffTime+=(int)Mathf.Min(3,this.towel.result);
		}
		
		
		
		if(this.towel.result>0){
			soundHandler.myInstance.brush.volume = 1;
		}
		// On release the towel goes back to its idle animation and dragging ends.
		if(Input.GetMouseButtonUp(0)){
			this.towel.gameObject.GetComponent<Animation>().Play();
			this.isDragged = false;
		}			
	}
}
