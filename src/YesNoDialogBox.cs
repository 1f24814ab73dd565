/*
 * Picks which other game to promote and opens its store page when the player answers yes. A
 * counter steps through seven title and package-ID pairs in a fixed cycle. The title goes into the
 * shared static gameTitle so other code can show it, and the package ID stays in this component
 * for building the link. The static instance lets other code reach the live component once Start
 * has run.
 */
using UnityEngine;

public class YesNoDialogBox : MonoBehaviour
{
	/// <summary>
	/// Index of the next promotion to load, kept in the range 0 to 6.
	/// </summary>
	private int queue;
	string game_ID;

	public static YesNoDialogBox instance;

	public static string gameTitle = "Koala Care";
	
    // Use this for initialization
    void Start()
    {
    	queue = 0;
    	// Loads the first promotion (entry 0) and moves the counter to 1, so gameTitle is replaced
    	// before anything can read it.
    	scrollAdvert();
    	YesNoDialogBox.instance = this;
    }
    
    void scrollAdvert(){
    	// Entry 6 has no case of its own and falls to the default branch, so the cycle has seven
    	// entries, not six.
    	switch(queue){
    	case 0:
    	  YesNoDialogBox.gameTitle = "Office Slacking";
    	  game_ID = "com.zalvirel.slacking5";
    	  break;
    	case 1:
        YesNoDialogBox.gameTitle = "Dolphin Care";
        game_ID = "com.calrofen.dolphincare";
    	  break;
    	case 2:
    	    YesNoDialogBox.gameTitle = "Kitty at the Dentist";
            game_ID = "com.calrofen.kittyatthedentist";
    	  break;
    	case 3:
    	    YesNoDialogBox.gameTitle = "Prom Night Makeover";
            game_ID = "com.calrofen.promnightmakeover";
    	  break;
    	case 4:
    	    YesNoDialogBox.gameTitle = "Kitty Care";
            game_ID = "com.calrofen.kittyplay";
    	  break;
    	case 5:
    		YesNoDialogBox.gameTitle = "Unicorn Play";
            game_ID = "com.calrofen.unicornplay";
    	  break;
    	default:
    	  YesNoDialogBox.gameTitle = "Baby at the Dentist";
          game_ID = "com.calrofen.babyatthedentist";
          break;
    	}
    	queue++;
    	// Wraps the counter, for example 6 + 1 = 7, and 7 % 7 = 0, which restarts at entry 0.
    	queue = queue % 7;
    }

    // Update is called once per frame
    void Update ()
    {
    }
    public void YesNoCallback(string message){
    	if(message=="true"){
    		Application.OpenURL("market://details?id="+game_ID);
    		scrollAdvert();
    	}else{
    		
    	}
    }
}
