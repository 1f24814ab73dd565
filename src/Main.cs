/*
 * Drives the game's screen flow. One GameObject is tracked as the active screen, and each init
 * method deactivates it, activates its own scene object, stores that as active and calls the
 * scene's init. The static state holds the current task: playNextTask advances it through a fixed
 * transition table, and gotoTask opens the matching screen. After switching, gotoTask checks the
 * rate pop-up and full-screen advert triggers, plays the button sound and reports the start. Start
 * must run first, because it sets activeScreen before any init method dereferences it.
 */
using UnityEngine;

public class Main : MonoBehaviour {

	//game states
	public const int	WASHING			= 0;
	public const int	SHOWER			= 1;
	public const int	DRYING			= 2;
	public const int	BRUSH			= 3;
	public const int 	PLAY			= 4;
	public const int 	FEED			= 5;
	public const int 	BUFF			= 6;
	public const int 	TICKLE			= 7;
	public const int 	KISS			= 8;
	public const int 	SICK			= 9;
	public const int 	DRESS			= 10;
	/// <summary>
	/// RESULT has no case of its own in gotoTask or getScreenName; it reaches the result screen and
	/// the "Result" label through their default branches.
	/// </summary>
	public const int	RESULT			= 11;
	public const int 	CLEANING 		= 12;
	public const int 	DECORATE 		= 13;

	/// <summary>
	/// The egg tasks continue numbering from the care tasks above, so both groups share the one
	/// state field and the same switch statements without clashing values.
	/// </summary>
	public const int	PAINT_EGG		= 14;
	public const int	PREPARE_NEST	= 15;
	public const int	INCUBATE		= 16;
	public const int	HATCH			= 17;
	public const int	REMOVE_SHELL	= 18;
	public const int	PREEN			= 19;
	public const int	WATER			= 20;

	//singleton
	public static Main _instance;

	/// <summary>
	/// Each init method below dereferences its own scene reference, so an unassigned one throws
	/// when that task is reached.
	/// </summary>
	public MainMenuScript mainMenu;
	public charSelectScript charSelect;
	public splashHandler splashScreen;
	public decorateScript decorateScene;
	public cleaningScript cleanScene;
	public playScript playScene;
	public washScript washScene;
	public showerScreenHandler showerScene;
	public dryingScript dryingScene;
	public brushScript brushScene;
	public eatScript feedScene;
	public buffScript buffScene;
	public tickleScript tickleScene;
	public kissScript kissScene;
	public sickScript sickScene;
	public dressScript dressScene;
	public paintScreen paintScene;
	public prepareNestScript nestScene;
	public incubateScript incubateScene;
	public hatchScript hatchScene;
	public removeEggShellsScript removeShellScene;
	public preenScript preenScene;
	public waterScript waterScene;

	public resultScreenScript resultScreen;
	public parentalScript parentalPanel;
	public moreGamesScript moreGamesScreen;
	public popupScript ratePanel;

	/// <summary>
	/// Set in Start together with _instance; after Start both statics refer to the same object.
	/// </summary>
	public static Main instance;

	/// <summary>
	/// Current task, readable without an instance; initGame overwrites it with PAINT_EGG, and
	/// playNextTask reads it before replacing it.
	/// </summary>
	public static int state = CLEANING;

	public static int charID = 1;
	
	/// <summary>
	/// Fraction of the camera height used for the lowest button row; with screenCamHeight 6,
	/// MainMenuScript places the play button at y = -0.353 * 6 = -2.118.
	/// </summary>
	public static float bottomLimit = -0.353f;

	/// <summary>
	/// The rate pop-up opens when a screen switch makes this object active and numPlay equals
	/// rateShowNumPlay; checkRatePopUp then clears this field, so it cannot match again.
	/// </summary>
	public GameObject popUpShowLocation;
	/// <summary>
	/// Every screen switch that goes through a pop-up check and makes this object active shows an
	/// interstitial.
	/// </summary>
	public GameObject fullScreenAdvertLocation;
	public int rateShowNumPlay = 1;
	/// <summary>
	/// Counts initGame calls; the rate check compares it for exact equality, so only play number
	/// rateShowNumPlay can trigger the pop-up.
	/// </summary>
	int numPlay = 0;



	void Start () {
		_instance = this;
	
		Application.targetFrameRate = 60;
		Debug.Log("loading admob ca-app-pub-0000000000000000/0000000000 ca-app-pub-0000000000000000/0000000000");

		AVHouseAdManager.Manager.GetXMLFromServer(true);
		
		AVAdMobManager.Instance.ShowBannerWithConfiguration(AVAdPositionConfiguration.eAdConfigBottomCenter);
		AVAdMobManager.Instance.CreateAdMobInterstitials();
		instance = this;
		// activeScreen must be non-null before initSplashScreen, which deactivates it first; here
		// the splash object is deactivated and then reactivated.
		activeScreen = splashScreen.gameObject;
		
		initSplashScreen();
	}

	//game updater
	void Update () {
	
	}
	
	//
	//following functions codes to allow navigation between screens, and to manage the game state
	//

	public void initCharSelect(){
		// Not reached through gotoTask, so this method plays the button sound, runs both pop-up
		// checks and logs a page view itself.
		activeScreen.SetActive(false);

		//play sound
		soundHandler.myInstance.button.Play();

		//init
		activeScreen = charSelect.gameObject;
		activeScreen.SetActive(true);
		charSelect.init();

		checkRatePopUp();
		checkFullScreenPopUp();
		GoogleAnalytics.Instance.LogPageView("char select");
	}
	
	public void initMainMenu(){
		activeScreen.SetActive(false);


		// Shows a native message box with the game title each time the main menu opens.
		AVAndroidInterface.popUpMessage(YesNoDialogBox.gameTitle, "FREE for a limited time!\nTry it now?");
		//init
		activeScreen = mainMenu.gameObject;
		activeScreen.SetActive(true);
		mainMenu.init();

		checkRatePopUp();
		checkFullScreenPopUp();
		GoogleAnalytics.Instance.LogPageView("main menu");
	}
	
	/// <summary>
	/// The count rises before gotoTask runs checkRatePopUp, so with rateShowNumPlay 1 the first
	/// screen of the first play already qualifies.
	/// </summary>
	public void initGame(){
		//rate pop up
		numPlay++;
		
		// Every play restarts at egg painting, whatever state the previous play ended in.
		state = PAINT_EGG;
		gotoTask();
	}

	public void initResult(){
		activeScreen.SetActive(false);
		
		//init
		activeScreen = resultScreen.gameObject;
		activeScreen.SetActive(true);
		resultScreen.init();

		// The result screen always requests an interstitial here; when it is reached through
		// gotoTask, checkFullScreenPopUp runs as well.
		forcePopUp();
	}	
	
	public void playNextTask(){
		// screenEnded receives the old state, before the switch below replaces it.
		generalFunction.screenEnded(activeScreen,state);
		//transition
		switch(state){
		// Trace from PAINT_EGG: PREPARE_NEST, INCUBATE, HATCH, REMOVE_SHELL, PREEN, FEED, WATER,
		// PLAY, DRESS, then RESULT, since DRESS has no case and falls to default.
		case PAINT_EGG:	  
			state = PREPARE_NEST;	
			break;
		case PREPARE_NEST:
			state = INCUBATE;
			break;
			
		case INCUBATE:
			state = HATCH;
			break;
			
		case HATCH:
			state = REMOVE_SHELL;
			break;
		case REMOVE_SHELL:
			state = PREEN;
			break;

		// PREEN joins the care chain at FEED, so feeding, watering, play and dressing follow the
		// egg tasks.
		case PREEN:
			state = FEED;
			break;
			
		case WATER:
			state = PLAY;
			break;

		// From the initial CLEANING state the chain runs DECORATE, FEED, WATER, PLAY, DRESS,
		// RESULT.
		case CLEANING:
			state = DECORATE;
			break;
		case WASHING:
						state = SHOWER;
						break;
		case SHOWER:
						state = DRYING;
						break;
		case DRYING:
						state = BRUSH;
						break;
		case BRUSH:
						state = FEED;
						break;
		case DECORATE:
						state = FEED;
						break;
		case PLAY:
						state = DRESS;
						break;
		case FEED:
						state = WATER;
						break;
		case BUFF:
						state = TICKLE;
						break;
		case TICKLE:
						state = PLAY;
						break;
		case KISS:
						state = SICK;
						break;
		
		case SICK:
						state = DRESS;
						break;


		// DRESS, RESULT and any unknown value land here; RESULT maps to itself, so calling again
		// stays on the result screen.
		default:
				state = RESULT;
				break;
		}
		
		gotoTask();
	}

	public void gotoTask(){
		// Every branch replaces activeScreen, so the pop-up checks and screenStarted below see the
		// newly opened screen.
		switch(state){
		case PAINT_EGG:			initPaintScene();				break;
		case DECORATE:			initDecorateScene();			break;
		case CLEANING:			initCleaningScene();			break;
		case WASHING:           initWashScene();				break;
		case SHOWER:            initShowerScene();				break;
		case DRYING:            initDryingScene();				break;
		case BRUSH:             initBrushScene();				break;
		case FEED:              initFeedScene();				break;
		case BUFF:              initBuffScene();				break;
		case TICKLE:            initTickleScene();				break;
		case KISS:              initKissScene();				break;
		case SICK:              initSickScene();				break;
		case DRESS:             initDressScene();				break;
		case PLAY:              initPlayScene();				break;
		case PREPARE_NEST:      initPrepareNestScene();			break;
		case INCUBATE:			initIncubateScene();			break;
		case HATCH:				initHatchScene();				break;
		case REMOVE_SHELL:		initRemoveShellScene();			break;
		case PREEN:				initPreenScene();				break;
		case WATER:				initWaterScene();				break;
		default:				initResult();					break;
		}
		
		// Both triggers compare against activeScreen, so they must run after the switch has opened
		// the new screen.
		checkRatePopUp();
		checkFullScreenPopUp();
		soundHandler.myInstance.button.Play();

		generalFunction.screenStarted(activeScreen,state);
	}
	
	/// <summary>
	/// Unknown ids, including RESULT, map to "Result".
	/// </summary>
	public static string getScreenName(int screenID){
		switch(screenID){
		case WASHING:    return "Washing";
		case SHOWER:     return "Shower";
		case DRYING:     return "Drying";
		case BRUSH:  	 return "Brushing";
		case FEED:  	 return "Feeding";
		case BUFF:  	 return "Buff";
		case TICKLE:     return "Tickle";
		case KISS:  	 return "Kiss";
		case SICK:  	 return "Sick";
		case DRESS:  	 return "Dress";
		case PLAY:  	 return "Play";
		case CLEANING:	 return "Clean";
		case DECORATE:	 return "Decorate";
		case PAINT_EGG:		 return "Paint Egg";
		case PREPARE_NEST:   return "Prepare Nest";
		case INCUBATE: 		 return "Incubate";
		case HATCH:	 		return "Hatch";
		case REMOVE_SHELL:	 return "Remove Shell";
		case PREEN:			return "Preen";
		case WATER:			return "Water";
		default:  	 return "Result";
		}
	}


	void checkRatePopUp(){
		// Once popUpShowLocation is cleared, comparing it against a screen object fails, so the
		// pop-up opens at most once.
		if(numPlay == rateShowNumPlay && popUpShowLocation == activeScreen){
			initPopup();
			popUpShowLocation = null;
		}
	}
	
	void checkFullScreenPopUp(){
		if(fullScreenAdvertLocation == activeScreen){
			forcePopUp();
		}
	}
	
	void forcePopUp(){
		AVAdMobManager.Instance.ShowAbMobIntersitial();
	}

	public tk2dCamera cam;
	/// <summary>
	/// Set by each init method, deactivated at the start of the next one, and first assigned in
	/// Start.
	/// </summary>
	private GameObject activeScreen;
	
	public void initDecorateScene(){
		activeScreen.SetActive(false);
		

		//init
		activeScreen = decorateScene.gameObject;
		activeScreen.SetActive(true);
		decorateScene.init();
	}
	
	public void initCleaningScene(){
		activeScreen.SetActive(false);
		

		//init
		activeScreen = cleanScene.gameObject;
		activeScreen.SetActive(true);
		cleanScene.init();
	}
	
	public void initPlayScene(){
		activeScreen.SetActive(false);
		

		//init
		activeScreen = playScene.gameObject;
		activeScreen.SetActive(true);
		playScene.init();
	}
	
	public void initWashScene(){
		activeScreen.SetActive(false);
		
		
		//init
		activeScreen = washScene.gameObject;
		activeScreen.SetActive(true);
		washScene.init();
	}
	
	public void initShowerScene(){
		activeScreen.SetActive(false);
		
		//init
		activeScreen = showerScene.gameObject;
		activeScreen.SetActive(true);
		showerScene.init();
	}
	
	public void initTickleScene(){
		activeScreen.SetActive(false);
		
		//init
		activeScreen = tickleScene.gameObject;
		activeScreen.SetActive(true);
		tickleScene.init();
	}
	public void initKissScene(){
		activeScreen.SetActive(false);
		
		//init
		activeScreen = kissScene.gameObject;
		activeScreen.SetActive(true);
		kissScene.init();
	}
	
	public void initDryingScene(){
		activeScreen.SetActive(false);
		

		//init
		activeScreen = dryingScene.gameObject;
		activeScreen.SetActive(true);
		dryingScene.init();
	}

	public void initBrushScene(){
		activeScreen.SetActive(false);
		

		//init
		activeScreen = brushScene.gameObject;
		activeScreen.SetActive(true);
		brushScene.init();
	}

	public void initFeedScene(){
		activeScreen.SetActive(false);
		

		//init
		activeScreen = feedScene.gameObject;
		activeScreen.SetActive(true);
		feedScene.init();
	}

	public void initBuffScene(){
		activeScreen.SetActive(false);
		

		//init
		activeScreen = buffScene.gameObject;
		activeScreen.SetActive(true);
		buffScene.init();
	}

	public void initSickScene(){
		activeScreen.SetActive(false);
		

		//init
		activeScreen = sickScene.gameObject;
		activeScreen.SetActive(true);
		sickScene.init();
	}

	public void initDressScene(){
		activeScreen.SetActive(false);
		

		//init
		activeScreen = dressScene.gameObject;
		activeScreen.SetActive(true);
		dressScene.init();
	}

	
	public void initPaintScene(){
		activeScreen.SetActive(false);
		

		//init
		activeScreen = paintScene.gameObject;
		activeScreen.SetActive(true);
		paintScene.init();
	}

	
	public void initPrepareNestScene(){
		activeScreen.SetActive(false);
		

		//init
		activeScreen = nestScene.gameObject;
		activeScreen.SetActive(true);
		nestScene.init();
	}

	
	public void initIncubateScene(){
		activeScreen.SetActive(false);
		

		//init
		activeScreen = incubateScene.gameObject;
		activeScreen.SetActive(true);
		incubateScene.init();
	}

	
	public void initHatchScene(){
		activeScreen.SetActive(false);
		

		//init
		activeScreen = hatchScene.gameObject;
		activeScreen.SetActive(true);
		hatchScene.init();
	}

	
	public void initRemoveShellScene(){
		activeScreen.SetActive(false);
		

		//init
		activeScreen = removeShellScene.gameObject;
		activeScreen.SetActive(true);
		removeShellScene.init();
	}

	
	public void initPreenScene(){
		activeScreen.SetActive(false);
		

		//init
		activeScreen = preenScene.gameObject;
		activeScreen.SetActive(true);
		preenScene.init();
	}

	
	public void initWaterScene(){
		activeScreen.SetActive(false);
		

		//init
		activeScreen = waterScene.gameObject;
		activeScreen.SetActive(true);
		waterScene.init();
	}
	
	public void initMoreGames(){
		// activeScreen is hidden and moved to x = -100 but not replaced, so it stays the tracked
		// screen and is handed to the more-games screen as prevScreen.
		activeScreen.SetActive(false);
		activeScreen.transform.position = new Vector3(-100,0,0);
		
		//init
		moreGamesScreen.initDisplay();
		moreGamesScreen.prevScreen = activeScreen;
		moreGamesScreen.open();
	}

	public void initSplashScreen(){
		// Called from Start with activeScreen already pointing at the splash object.
		activeScreen.SetActive(false);
		
		//init
		activeScreen = splashScreen.gameObject;
		activeScreen.SetActive(true);
		splashScreen.init();
	}

	public void initParental(){
		// Opens the parental panel on top without changing activeScreen.
		soundHandler.myInstance.button.Play();
		parentalPanel.activate();
	}
	
	public void initPopup(){
		// Opens the rate panel without changing activeScreen; checkRatePopUp calls this.
		ratePanel.initPopup();
	}
}
