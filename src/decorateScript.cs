/*
 * Runs the decorating step. init resets the interface and immediately fills the progress bar and
 * shows the next button, so the player can move on without doing anything.
 */
using UnityEngine;
public class decorateScript : MonoBehaviour
{
	
	public bgScript bg;
	
	public tk2dUIDragItem decorate1;
	public tk2dUIDragItem decorate2;
	public tk2dUIDragItem decorate3;
	public tk2dUIDragItem decorate4;
	
	public tk2dSpriteAnimator progressBar;
	
	public GameObject decorateBut1;
	public GameObject decorateBut2;
	public GameObject decorateBut3;
	public GameObject decorateBut4;
	
	public interfaceLayout _interface;
	
	private Vector3 decorateInit1;
	private Vector3 decorateInit2;
	private Vector3 decorateInit3;
	private Vector3 decorateInit4;

	void Start ()
	{
		this.transform.position = new Vector3();
		this.gameObject.SetActive(false);
	}
	
	public void init(){
		this.progressBar.StopAndResetFrame();
		this._interface.init();
		// Frame 39 is the full bar, which is set straight after the reset.
		this.progressBar.SetFrame(39);
		this._interface.next.SetActive(true);
		this.gameObject.SetActive(true);
	}
	
	
	
	void Update ()
	{
	}
}
