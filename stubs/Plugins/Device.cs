// Device bridge (AVAndroidInterface) and analytics (GoogleAnalytics) stand-ins: they print what the phone and the service would get.
using System;
using System.IO;
using UnityEngine;

public static class AVAndroidInterface
{
	/// <summary>Shows the phone's yes/no pop-up; its answer comes back as YesNoCallback to the YesNoDialogBox object.</summary>
	public static void popUpMessage(string title, string message) { Engine.Print("dialog: " + title + ": " + message.Replace("\n", " ")); }

	/// <summary>The gallery folder: the GALLERY_PATH setting, else "gallery" beside persistentDataPath.</summary>
	public static string getGaleryUrl()
	{
		return Environment.GetEnvironmentVariable("GALLERY_PATH") ?? Path.Combine(Path.GetDirectoryName(Application.persistentDataPath.TrimEnd('/')), "gallery");
	}

	public static void refreshGallery(string fileName) { Engine.Print("gallery: " + fileName); }
}

public class GoogleAnalytics
{
	static GoogleAnalytics instance;
	public static GoogleAnalytics Instance { get { return instance ?? (instance = new GoogleAnalytics()); } }

	public void LogPageView(string page) { Engine.Print("page: " + page); }
	public void LogEvent(string category, string action, string label, long value) { Engine.Print("event: " + category + ", " + action + ", " + label + ", " + value); }
}
