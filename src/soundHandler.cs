/*
 * Holds the game's audio sources behind a static myInstance, set in Start, so other scripts play
 * sounds through it. Update multiplies each source's volume by its fader every frame while that
 * fader is below 1, which gives an exponential fade; a fader of 1 leaves the volume alone.
 * wingFlap, dirt and boing have no fader.
 */
using UnityEngine;

public class soundHandler : MonoBehaviour {

	/// <summary>
	/// Null until this Start runs, so callers such as the button handlers need it to have run
	/// first.
	/// </summary>
	public static soundHandler myInstance;

	public AudioSource button;
	public AudioSource bubble;
	public AudioSource brush;
	public AudioSource kiss;
	public AudioSource water;
	public AudioSource chomp;
	public AudioSource chime;
	public AudioSource petHappy;
	public AudioSource petSad;
	public AudioSource cameraSnap;
	public AudioSource waterSplash;
	public AudioSource handClap;
	public AudioSource wingFlap;
	public AudioSource dirt;
	public AudioSource boing;

	public float petSadFader = 1;

	public float buttonFader = 1;
	public float bubbleFader = 1;
	public float brushFader = 1;
	public float kissFader = 1;
	/// <summary>
	/// Below 1 by default, so water fades from the start: after 10 frames it is at 0.9^10, about
	/// 35% of its volume.
	/// </summary>
	public float waterFader = 0.9f;
	public float chompFader = 1;
	public float chimeFader = 1;
	public float petHappyFader = 1;
	public float cameraSnapFader  = 1;
	public float waterSplashFader = 1;
	public float handClapFader = 1;

	// Use this for initialization
	void Start () {
		myInstance = this;
	}

	public void playSound(AudioSource sound){
		sound.Play();
	}

	// Update is called once per frame
	void Update () {

		// The factor compounds each frame; a fader of 0.5 cuts the volume to a quarter in two
		// frames.
		if(buttonFader < 1){
			button.volume = button.volume*buttonFader;
		}
		if(bubbleFader < 1){
			bubble.volume = bubble.volume*bubbleFader;
		}
		if(brushFader < 1){
			brush.volume = brush.volume*brushFader;
		}
		if(kissFader < 1){
			kiss.volume = kiss.volume*kissFader;
		}
		if(waterFader < 1){
			water.volume = water.volume*waterFader;
		}
		if(chompFader < 1){
			chomp.volume = chomp.volume*chompFader;
		}
		if(chimeFader < 1){
			chime.volume = chime.volume*chimeFader;
		}
		if(petHappyFader < 1){
			petHappy.volume = petHappy.volume*petHappyFader;
		}
		if(petSadFader < 1){
			petSad.volume = petSad.volume*petSadFader;
		}
		if(cameraSnapFader < 1){
			cameraSnap.volume = cameraSnap.volume*cameraSnapFader;
		}
		if(waterSplashFader < 1){
			waterSplash.volume = waterSplash.volume*waterSplashFader;
		}
		if(handClapFader < 1){
			handClap.volume = handClap.volume*handClapFader;
		}

	}
}
