/*
 * Runs the step where five floating pieces of trash are tapped away. Start records each item's
 * home position before the screen is hidden. init restores the items, puts the pet in its "sick"
 * action and resets the progress bar and interface. Each tap hides one item and advances the bar.
 * The fifth tap reports the step, returns the pet to "idle" and shows the next button.
 */
using UnityEngine;
public class cleaningScript : MonoBehaviour
{
	
	public bgScript bg;
	
	public floatingTrashScript trash1;
	public floatingTrashScript trash2;
	public floatingTrashScript trash3;
	public floatingTrashScript trash4;
	public floatingTrashScript trash5;
	
	public tk2dSpriteAnimator progressBar;
	
	private int trashCollected;
	
	public interfaceLayout _interface;
	
	public GameObject guide;
	
	void Start ()
	{
		
		
		this.transform.position = new Vector3();
		// firstInit has to run here, before any init, because init moves each item back to the
		// position recorded at this point.
		trash1.firstInit();
		trash2.firstInit();
		trash3.firstInit();
		trash4.firstInit();
		trash5.firstInit();
		this.gameObject.SetActive(false);
		
	}
	
	public void init(){
		this.guide.SetActive(true);
		trash1.init();
		trash2.init();
		trash3.init();
		trash4.init();
		trash5.init();
		// The pet looks sick until all the trash is cleared.
		charHandler.nextActionStatic = "sick";
		this.trashCollected = 0;
		this.gameObject.SetActive(true);
		this.progressBar.StopAndResetFrame();
		this._interface.init();
	}
	
	
	public void cleanTrash1(){
		this.cleanTrash(trash1);
	}
	public void cleanTrash2(){
		this.cleanTrash(trash2);
	}
	public void cleanTrash3(){
		this.cleanTrash(trash3);
	}
	public void cleanTrash4(){
		this.cleanTrash(trash4);
	}
	public void cleanTrash5(){
		this.cleanTrash(trash5);
	}
	
	private void cleanTrash(floatingTrashScript obj){
		// The hint hides on the first tap.
		this.guide.SetActive(false);
		soundHandler.myInstance.waterSplash.Play();
		obj.gameObject.SetActive(false);
		this.trashCollected++;
		// Scales the count 0 to 5 to bar frames 0 to 39, giving 7, 15, 23, 31 and 39 as items are
		// collected.
		int frame = 39*this.trashCollected/5;
		this.progressBar.SetFrame(frame);
		if(this.trashCollected == 5){
			generalFunction.stepCompleted(this.gameObject,Main.CLEANING);
			charHandler.nextActionStatic = "idle";
			this._interface.next.SetActive(true);
		}
	}
	
	
	void Update ()
	{
	}
}
