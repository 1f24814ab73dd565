/*
 * Shows the result screen and saves a photo of it. init rebuilds the outfit and background, moves
 * the painted egg here through paintScreen.initEggStatic, refreshes the three adverts and lays out
 * the buttons. takePicture centres the character horizontally, hides the interface and sets a
 * flag; Update then advances one stage per frame: capture, wait for the file, flash with the snap
 * sound, move the file into the gallery folder, and request a gallery refresh once the file is
 * there.
 */
using UnityEngine;
using System.IO;
using System;

public class resultScreenScript : MonoBehaviour {

	public string photoFileName = "Pic";
	public bgScript bg;
	public GameObject myChar;
	private Vector3 initPos;

	public GameObject _interface;
	public GameObject moreGames;
	public GameObject menuBut;
	public GameObject saveBut;
	public GameObject selrimex;
	public dressUnitScript dress;

	public advertScript advert1;
	public advertScript advert2;
	public advertScript advert3;

	public tk2dSprite cameraFlash;

	private string fileName;

	private Color alpha = Color.white;

	private bool doTakeScreenShot;
	private bool retrieveScreen;
	private bool moveImage;
	private bool refreshGallery;

	// Use this for initialization
	void Start () {
	
		this.gameObject.SetActive(false);
		this.gameObject.transform.position = new Vector3();

		initPos = myChar.transform.position;
	}

	public void init(){

		dress.reload();

		bg.init();

		paintScreen.initEggStatic(this.gameObject);

		cameraFlash.gameObject.SetActive(false);

		_interface.SetActive(true);

		advert1.refreshAdvert();
		advert2.refreshAdvert();
		advert3.refreshAdvert();

		selrimex.transform.position = new Vector3(0, 0.43f*pixelPerfectScript.screenCamHeight);
		menuBut.transform.position = new Vector3(-0.31f*pixelPerfectScript.screenCamWidth, Main.bottomLimit*pixelPerfectScript.screenCamHeight);
		saveBut.transform.position = new Vector3(0*pixelPerfectScript.screenCamWidth, Main.bottomLimit*pixelPerfectScript.screenCamHeight);
		moreGames.transform.position = new Vector3(0.3f*pixelPerfectScript.screenCamWidth, Main.bottomLimit*pixelPerfectScript.screenCamHeight);
	}
	
	// Update is called once per frame
	void Update () {

		if(doTakeScreenShot){

			// The shot is taken only while the interface is hidden, which keeps the buttons out of
			// the picture.
			if(!_interface.activeSelf){

				System.DateTime dateStamp = System.DateTime.Now;

				// Builds the name from photoFileName and the current day, month, year, hour,
				// minute and second, without zero padding.
				fileName = photoFileName + "_" + dateStamp.Day + "_" + dateStamp.Month + "_" + dateStamp.Year + "-" + dateStamp.Hour + "_" + dateStamp.Minute + "_" + dateStamp.Second + ".jpg";
				// The capture finishes later, so the next stage polls for the file instead of
				// reading it right away.
				Application.CaptureScreenshot(fileName);

				doTakeScreenShot = false;
				retrieveScreen = true;

			}
		}else if(retrieveScreen){
			string path = Application.persistentDataPath + "/" + fileName;

			if(File.Exists(path)){

				_interface.SetActive(true);
				cameraFlash.gameObject.SetActive(true);
				alpha.a = 1f;
				cameraFlash.color = alpha;

				soundHandler.myInstance.playSound(soundHandler.myInstance.cameraSnap);

				retrieveScreen = false;
				moveImage = true;
			}
		}else if(moveImage){

			string path = Application.persistentDataPath + "/" + fileName;

			string destPath = AVAndroidInterface.getGaleryUrl();

			// If the folder is missing, it is created here and the move is retried on the next
			// frame.
			if(Directory.Exists(destPath)){

				moveImage = false;

				// Restores the horizontal position that takePicture changed before the shot.
				myChar.transform.position = initPos;

				File.Move(path, destPath + "/" + fileName);

				refreshGallery = true;
			}else{
				Directory.CreateDirectory(destPath);
			}

		}else if(refreshGallery){

			string newpath = Path.Combine(AVAndroidInterface.getGaleryUrl(), fileName);

			if(File.Exists(newpath)){
				refreshGallery = false;

				AVAndroidInterface.refreshGallery(fileName);
			}

		}

		// The flash starts at alpha 1 and loses 0.04 each frame, so it fades out in about 25
		// frames before it is hidden.
		if(alpha.a>0f){
			alpha.a -= 0.04f;
			cameraFlash.color = alpha;
			
			if(alpha.a<0f){
				cameraFlash.gameObject.SetActive(false);
			}
		}
	}

	public void takePicture(){
		doTakeScreenShot = true;

		Vector3 offset = myChar.transform.position;
		offset.x = 0;

		myChar.transform.position = offset;

		_interface.SetActive(false);
	}
}
