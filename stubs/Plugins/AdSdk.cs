// Ad SDK stand-in (house ads and the AdMob banner and interstitials): a plain stand-in that prints what the ads would do.
using UnityEngine;

public class AVAdMobManager
{
	static AVAdMobManager instance;
	public static AVAdMobManager Instance { get { return instance ?? (instance = new AVAdMobManager()); } }

	public void ShowBannerWithConfiguration(AVAdPositionConfiguration config) { Engine.Print("ad: banner " + config); }
	public void CreateAdMobInterstitials() { Engine.Print("ad: interstitials created"); }
	public void ShowAbMobIntersitial() { Engine.Print("ad: interstitial shown"); }
}

public class AVHouseAdManager
{
	/// <summary>True once the house ads have been loaded.</summary>
	public static bool ready;
	static AVHouseAdManager manager;
	public static AVHouseAdManager Manager { get { return manager ?? (manager = new AVHouseAdManager()); } }

	/// <summary>Stands in for the house ads' download: they are at hand at once.</summary>
	public void GetXMLFromServer(bool refresh)
	{
		ready = true;
		Engine.Print("ad: house ads loaded");
	}

	/// <summary>The slot's house ad once loaded, else null.</summary>
	public AVHouseAd GetAdFromSlot(string slotId)
	{
		return ready ? new AVHouseAd { slot = slotId, image = new Texture2D(300, 100), active = true } : null;
	}
}

public class AVHouseAd
{
	public string slot;
	public Texture2D image;
	public bool active;

	public void AdvertPressed() { Engine.Print("ad: house ad pressed " + slot); }
}
