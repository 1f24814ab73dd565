/*
 * Exercises the care screens and side panels by passing command strings to Do and then reading
 * printed lines through Printed and Count and the scene through Shown, Find and Get. Most tests
 * boot, send Main a screen's init message, act on the screen with press, move, release and send
 * steps, and end with Completed. Object counts come from FindObjectsOfType, so they include
 * inactive objects but not destroyed ones.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CareTests : GameTest
{
	/// <summary>
	/// Counts instances of a script type. Destroy only queues an object until the end of the frame,
	/// so a count falls only after frames have run.
	/// </summary>
	static int Live<T>() { return Object.FindObjectsOfType(typeof(T)).Length; }
	/// <summary>
	/// Reads the frame of a screen's progress bar; a finished bar stands on frame 39, as Completed
	/// expects.
	/// </summary>
	int Frame(string path) { return Get<tk2dSpriteAnimator>(path + "/progressBar").CurrentFrame; }

	void Open(string screen, string init)
	{
		// Runs two boot frames before the init message. The hidden next button shows that the
		// screen opened unfinished.
		Do("frames 2", "send Main " + init);
		Assert.False(Shown(screen + "/_interface/next"));
	}

	void Rub(int strokes)
	{
		// Even i moves to x 1 and odd i back to x -1, both at y 0, so 14 strokes make seven round
		// trips.
		for (int i = 0; i < strokes; i++) Do(i % 2 == 0 ? "move 1 0 20" : "move -1 0 20");
	}

	void Scrub(string screen, string init, string tool, string start, int strokes)
	{
		Open(screen, init);
		// Presses the tool, then sends the screen its start message, the same order the drag tests
		// here use, before rubbing and releasing.
		Do("press " + screen + "/" + tool, "send " + screen + " " + start);
		Rub(strokes);
		Do("release");
	}

	// Towel strokes between two points near one side's mark.
	void Buff(string near, string far, int strokes)
	{
		// Starts on the near mark, then alternates far and near. With an even count the towel ends
		// on near: 18 strokes end on near at i = 17.
		Do("move " + near + " 0 10");
		for (int i = 0; i < strokes; i++) Do("move " + (i % 2 == 0 ? far : near) + " 0 3");
	}

	void Completed(string screen)
	{
		// Exactly one chime, so later strokes or frames must not replay the completion sound.
		Assert.Equal(1, Count("sound: chime"));
		Assert.Equal(39, Frame(screen));
		Assert.True(Shown(screen + "/_interface/next"));
	}

	/// <summary>
	/// Fourteen strokes must clear the dirt fully, to alpha 0, and show the last bubble.
	/// </summary>
	[Fact]
	public void WashScrubsTheDirtAwayAndCompletes()
	{
		Scrub("washScene", "initWashScene", "foam", "startDragFoam", 14);
		Assert.Equal(0f, Get<tk2dSprite>("washScene/dirt").color.a);
		Assert.True(Shown("washScene/bubble7"));
		Completed("washScene");
	}

	[Fact]
	public void ShowerRinsesTheBubblesIntoDripsAndCompletes()
	{
		Scrub("showerScene", "initShowerScene", "shower", "startDrag", 14);
		Assert.True(Printed("sound: water"));
		Assert.False(Shown("showerScene/bubble7"));
		Assert.True(Shown("showerScene/drip5"));
		Completed("showerScene");
	}

	[Fact]
	public void DryingTowelsTheDripsAwayAndCompletes()
	{
		Scrub("dryingScene", "initDryingScene", "towel", "startDrag", 14);
		Assert.False(Shown("dryingScene/drip5"));
		Completed("dryingScene");
	}

	[Fact]
	public void BrushDropsFurThatFadesAwayAndCompletes()
	{
		Open("brushScene", "initBrushScene");
		Do("press brushScene/brush", "send brushScene startDrag");
		Rub(15);
		// Fur pieces exist while brushing; the 60 frames after release must fade and remove every
		// piece.
		Assert.True(Live<furScript>() > 0);
		Do("release", "frames 60");
		Assert.Equal(0, Live<furScript>());
		Assert.True(Printed("sound: brush"));
		Completed("brushScene");
	}

	[Fact]
	public void BuffOnBothSidesChecksEachAndCompletes()
	{
		Open("buffScene", "initBuffScene");
		Do("press buffScene/towel", "send buffScene startDrag");
		// Buffs around x -1 on the left, then around x 1 on the right; both checks must show
		// before release.
		Buff("-1.15", "-0.85", 18);
		Buff("0.85", "1.15", 18);
		Do("release");
		Assert.True(Shown("buffScene/checkLeft") && Shown("buffScene/checkRight"));
		Completed("buffScene");
	}

	[Fact]
	public void BuffStopsAFullSideButStillCountsTheOther()
	{
		Open("buffScene", "initBuffScene");
		Do("press buffScene/towel", "send buffScene startDrag");
		// Forty strokes on the left alone hold the bar at frame 20 with only the left check, so
		// extra strokes on a full side add nothing.
		Buff("-1.15", "-0.85", 40);
		Assert.Equal(20, Frame("buffScene"));
		Assert.True(Shown("buffScene/checkLeft"));
		Assert.False(Shown("buffScene/checkRight") || Shown("buffScene/_interface/next"));
		Buff("0.85", "1.15", 6);
		// Six strokes on the right still raise the bar past 20 without reaching the completion
		// frame.
		Assert.InRange(Frame("buffScene"), 21, 38);
		Assert.False(Printed("sound: chime"));
	}

	[Fact]
	public void TickleCompletes()
	{
		Scrub("tickleScene", "initTickleScene", "hand", "startDrag", 20);
		Completed("tickleScene");
	}

	[Fact]
	public void KissesAppearAtThePointerGoAfterTheirAnimationAndThirtyComplete()
	{
		Open("kissScene", "initKissScene");
		// The down step places the pointer, and the single kiss must appear there at z -0.1.
		Do("down 0.5 1", "send kissScene addKiss");
		Assert.Equal("(0.5, 1.0, -0.1)", ((Component)Object.FindObjectsOfType(typeof(removeOnAnimComplete)).Single()).transform.position.ToString());
		Do("frames 40");
		Assert.Equal(0, Live<removeOnAnimComplete>());
		// Together with the first kiss, 28 more make 29, one short, so next stays hidden until the
		// thirtieth.
		for (int i = 0; i < 28; i++) Do("send kissScene addKiss");
		Assert.False(Shown("kissScene/_interface/next"));
		Do("send kissScene addKiss");
		Assert.Equal(30, Count("sound: kiss"));
		Completed("kissScene");
		Do("frames 40");
		Assert.Equal(0, Live<removeOnAnimComplete>());
	}

	[Fact]
	public void SickIsSadUntilTheNeedleReachesTheArmThenTheBarPlaysToTheEnd()
	{
		Open("sickScene", "initSickScene");
		// While the needle is still hidden, the pet plays its sad sound within 300 frames.
		Do("frames 300");
		Assert.True(Printed("sound: petSad"));
		Assert.False(Shown("sickScene/needle"));
		// Dragging the needle to the arm before showNeedle leaves the bar at 0.
		Do("press sickScene/needle", "move -0.5 -1 10", "release", "frames 60");
		Assert.Equal(0, Frame("sickScene"));
		Do("send sickScene showNeedle", "press sickScene/needle", "move -0.5 -1 10", "release");
		// Marks the output length here so that the last check scans only lines printed after the
		// successful injection.
		int heard = output.Count;
		Assert.False(Shown("sickScene/_interface/next"));
		Do("frames 125");
		Completed("sickScene");
		Assert.False(Shown("sickScene/needle"));
		Do("frames 300");
		Assert.DoesNotContain("sound: petSad", output.Skip(heard));
	}

	[Fact]
	public void CleaningTheFifthTrashCompletes()
	{
		Open("cleanScene", "initCleaningScene");
		// Four trashes bring the bar to frame 31 without a chime; the fifth completes it.
		for (int i = 1; i <= 4; i++) Do("send cleanScene cleanTrash" + i);
		Assert.Equal(31, Frame("cleanScene"));
		Assert.False(Printed("sound: chime"));
		Do("send cleanScene cleanTrash5");
		Assert.Equal(5, Count("sound: waterSplash"));
		Assert.False(Shown("cleanScene/trash5"));
		Completed("cleanScene");
	}

	[Fact]
	public void DecorateCompletesAtOnceAndDragsOnlyWhileEnabled()
	{
		// Decorate needs no action: the bar is already at 39 and next is shown as soon as it
		// opens.
		Do("frames 2", "send Main initDecorateScene");
		Assert.Equal(39, Frame("decorateScene"));
		Assert.True(Shown("decorateScene/_interface/next"));
		// With the item disabled, the drag must leave it at its start and log nothing; once
		// enabled, the same drag moves it to (1, 1).
		Do("send decorateScene/decorate1 setEnabled false", "press decorateScene/decorate1 startDrag", "move 1 1 5", "release");
		Assert.Equal("(-1.5, 2.0, 0.0)", Find("decorateScene/decorate1").transform.position.ToString());
		Assert.False(Printed("log: start"));
		Do("send decorateScene/decorate1 setEnabled true", "press decorateScene/decorate1 startDrag", "move 1 1 5", "release");
		Assert.Equal("(1.0, 1.0, 0.0)", Find("decorateScene/decorate1").transform.position.ToString());
		Assert.True(Printed("log: start"));
	}

	moreGamesButScript[] Buttons()
	{
		// Transform enumerates a copy of its children, so Cast<Transform> walks the content rows
		// in order and takes each row's button script.
		return Find("moreGamesScreen/content").transform.Cast<Transform>().Select(t => t.GetComponent<moreGamesButScript>()).ToArray();
	}

	[Fact]
	public void MoreGamesListsTheServersOtherGamesOpensOneAndCloses()
	{
		// The three frames after init give the server list time to arrive before the rows are
		// read.
		Do("frames 2", "send Main initMoreGames", "frames 3");
		moreGamesButScript[] b = Buttons();
		Assert.Equal(new[] { "Bunny Hop Hospital", "Puppy Bath", "Kitten Dress Up" }, b.Select(x => x.titleText.lines[0]));
		Assert.Equal("Wash, dry and brush a muddy puppy.", b[1].descriptionText.text);
		Assert.Equal(new[] { false, true, false }, b.Select(x => x.evenBg.activeSelf && !x.oddBg.activeSelf));
		Assert.All(b, x => Assert.NotNull(x.icon.transform.Find("SpriteFromTexture").GetComponent<tk2dSprite>()));
		Assert.Equal(1.63f, Get<tk2dUIScrollableArea>("moreGamesScreen/scroll").ContentLength, 3);
		// SendMessage calls openGame on every script of the row's object and calls nothing if that
		// object is inactive in the hierarchy.
		b[2].gameObject.SendMessage("openGame");
		Assert.True(Printed("url: market://details?id=com.example.kittendressup"));
		Do("send moreGamesScreen close");
		Assert.False(Shown("moreGamesScreen"));
		Assert.True(Shown("mainMenu"));
		Assert.Equal(0f, Find("mainMenu").transform.position.x);
	}

	[Fact]
	public void MoreGamesClosedBeforeTheListArrivesMakesNoButtonsAndLoadsOnceLater()
	{
		// Closing in the same frame as init, before the three frames run, leaves the content
		// empty.
		Do("frames 2", "send Main initMoreGames", "send moreGamesScreen close", "frames 3");
		Assert.Empty(Buttons());
		// The first reopen loads the list and the second reuses it, so loading end is logged once
		// and there are three rows.
		Do("send Main initMoreGames", "frames 3", "send moreGamesScreen close", "send Main initMoreGames", "frames 3");
		Assert.Equal(3, Buttons().Length);
		Assert.Equal(1, Count("log: loading end"));
	}

	[Fact]
	public void RatePopUpOpensTheRatePageOrTheMailAndHidesAfterItsOutAnimation()
	{
		Do("frames 2", "send Main initPopup");
		Assert.True(Get<Animation>("ratePanel/ratePanel").isPlaying);
		// Each 31-frame wait lets an animation finish; after emailPopup the inner rate panel is
		// hidden.
		Do("frames 31", "send ratePanel emailPopup", "frames 31");
		Assert.False(Shown("ratePanel/ratePanel"));
		Do("send ratePanel doEmail", "frames 31");
		Assert.True(Printed("url: mailto:support@studio.example?subject=What%20I%20think%20of%20%5BGAME%20NAME%5D&body="));
		Assert.False(Shown("ratePanel"));
		// Rating opens the store page, but the panel stays shown until its out animation ends 31
		// frames later.
		Do("send Main initPopup", "frames 31", "send ratePanel doRate");
		Assert.True(Printed("url: market://details?id=com.example.[GAME TITLE]#rate"));
		Assert.True(Shown("ratePanel"));
		Do("frames 31");
		Assert.False(Shown("ratePanel"));
	}

	[Fact]
	public void RateCloseAndEmailCancelHideThePopUp()
	{
		// Both closing paths, cancel from the mail prompt and close from the rate panel, must hide
		// the pop-up without printing a url line.
		Do("frames 2", "send Main initPopup", "frames 31", "send ratePanel emailPopup", "frames 31", "send ratePanel cancelEmail", "frames 31");
		Assert.False(Shown("ratePanel"));
		Do("send Main initPopup", "frames 31", "send ratePanel closeRate", "frames 31");
		Assert.False(Shown("ratePanel"));
		Assert.DoesNotContain(output, l => l.StartsWith("url:"));
	}

	[Fact]
	public void TermsOpenInEnglishAndEachLanguageSwapsMeasuresAndRewinds()
	{
		Do("frames 2", "send Main initParental");
		parentalScript p = Get<parentalScript>("parentalPanel");
		Assert.Equal("Terms Of Service", p.parentalTitleText.text);
		var bodies = new System.Collections.Generic.HashSet<string>();
		// The list ends with EN, so the loop starts in English, visits every other language and
		// returns to English, and each switch must change the text.
		foreach (string l in new[] { "ID", "DE", "ES", "FR", "IT", "NL", "PL", "PR", "RU", "SE", "TR", "EN" })
		{
			string title = p.parentalTitleText.text, body = p.parentalText.text;
			// Upsets the scroll state before each switch, so the asserts prove that the switch
			// itself rewinds to 0 and remeasures the length.
			p.scroll_area.Value = 1;
			p.scroll_area.ContentLength = 0;
			Do("send parentalPanel parentalTo" + l);
			Assert.NotEqual(title, p.parentalTitleText.text);
			Assert.NotEqual(body, p.parentalText.text);
			// HashSet.Add returns false on a repeat, which catches two languages sharing one body.
			Assert.True(bodies.Add(p.parentalText.text), l + " has another language's body");
			Assert.Equal(p.scroll_area.MeasureContentLength(), p.scroll_area.ContentLength);
			Assert.True(p.scroll_area.ContentLength > 0);
			Assert.Equal(0f, p.scroll_area.Value);
		}
		Do("send parentalPanel close");
		Assert.False(Shown("parentalPanel"));
	}

	[Fact]
	public void TermsReopenInTheLanguageLastPicked()
	{
		Do("frames 2", "send Main initParental", "send parentalPanel parentalToDE", "send parentalPanel close", "send Main initParental");
		Assert.Equal("Nutzungsbedingungen", Get<parentalScript>("parentalPanel").parentalTitleText.text);
	}

	[Fact]
	public void MuteShowsTheCrossAndSilencesSoundsUntilToggledBack()
	{
		// Opening the terms panel after the toggle prints the button sound line, which carries the
		// silent mark while sound is muted.
		Do("frames 2", "send Main initWashScene", "send washScene/_interface/mute soundToggle", "send Main initParental");
		Assert.True(Shown("washScene/_interface/mute/cross"));
		Assert.True(Printed("sound: button (silent)"));
		Do("send washScene/_interface/mute soundToggle", "send Main initParental");
		Assert.False(Shown("washScene/_interface/mute/cross"));
		Assert.True(Printed("sound: button"));
	}

	[Fact]
	public void MuteIsKeptOnOtherScreensAndTheirButtonUnmutes()
	{
		// The kiss screen is opened once before muting on the wash screen, so when it is shown
		// again its own mute button must pick up the shared state.
		Do("frames 2", "send Main initKissScene", "frames 1", "send Main initWashScene", "send washScene/_interface/mute soundToggle");
		Do("send Main initKissScene", "frames 1", "send kissScene addKiss");
		Assert.True(Printed("sound: kiss (silent)"));
		Assert.True(Shown("kissScene/_interface/mute/cross"));
		Do("send kissScene/_interface/mute soundToggle", "frames 1", "send kissScene addKiss");
		Assert.True(Printed("sound: kiss"));
		Assert.False(Shown("kissScene/_interface/mute/cross"));
	}

	[Fact]
	public void CyclingButtonAdvancesItsAdsEachIntervalAndOpensTheAddress()
	{
		// The slots are read at 185 frames and again 180 frames later; each has moved on one ad,
		// and ad02 takes over ad01's earlier ad.
		Do("frames 2", "send Main initWashScene", "frames 185");
		moreGamesCyclingButton b = Get<moreGamesCyclingButton>("washScene/_interface/moreGames");
		Assert.Equal("ad_puppy ad_pony", b.ad01.CurrentSpriteName + " " + b.ad02.CurrentSpriteName);
		Do("frames 180");
		Assert.Equal("ad_kitten ad_puppy", b.ad01.CurrentSpriteName + " " + b.ad02.CurrentSpriteName);
		Do("send washScene/_interface/moreGames openUrl");
		Assert.True(Printed("event: more games, pressed, , 0"));
		Assert.True(Printed("url: market://search?q=pub:Example"));
	}

	[Fact]
	public void HouseAdvertShowsItsAdTakesThePressAndCloses()
	{
		Do("frames 2", "send Main initResult", "frames 1");
		Assert.True(Shown("resultScreen/advert1/SpriteFromTexture"));
		Assert.Equal("(3.0, 1.0, 0.3)", Get<advertScript>("resultScreen/advert1")._collider.size.ToString());
		Do("send resultScreen/advert1 linkClicked");
		Assert.True(Printed("ad: house ad pressed result1"));
		// One frame after closeAdvert, the loaded sprite child is gone.
		Do("send resultScreen/advert1 closeAdvert", "frames 1");
		Assert.Null(Find("resultScreen/advert1/SpriteFromTexture"));
	}

	[Fact]
	public void PetTakesItsEyesAndBodyFromThePickedPetBlinksAndSounds()
	{
		// selectChar3 picks the pet whose eyes clip is eyes3 and whose body parts stand on frame
		// 2.
		Do("frames 2", "send Main initCharSelect", "send charSelect selectChar3", "send Main initFeedScene", "frames 20");
		tk2dSpriteAnimator eyes = Get<tk2dSpriteAnimator>("feedScene/main_char/eyes");
		Assert.Equal("eyes3", eyes.CurrentClip.name);
		for (int i = 0; i < 5; i++) Assert.Equal(2, Get<tk2dSpriteAnimator>("feedScene/main_char/bodyParts" + i).CurrentFrame);
		Assert.False(eyes.Playing);
		// Waits up to 250 frames for a blink and stops at the first frame in which the eyes play.
		for (int i = 0; i < 250 && !eyes.Playing; i++) Do("frames 1");
		Assert.True(eyes.Playing);
		Assert.True(Printed("sound: petHappy"));
	}

	[Fact]
	public void EffectsMoveFadeAndGoAway()
	{
		Do("frames 2", "tilt 0.5 0 0", "frames 90");
		Assert.Equal(15f, Find("mainMenu/sea").transform.eulerAngles.z, 1);
		Assert.True(Printed("sound: bubble"));
		Assert.InRange(Get<tk2dSprite>("mainMenu/notes").color.a, 0.001f, 0.5f);
		float cloud = Find("mainMenu/cloud").transform.position.x;
		Do("frames 1");
		Assert.NotEqual(cloud, Find("mainMenu/cloud").transform.position.x);
		Do("send Main initDecorateScene", "frames 1");
		// Opening decorate spawns 39 particles and one spark; 60 frames on the cleaning screen
		// must remove them all.
		Assert.Equal(39, Live<particleScript>());
		Assert.Equal(1, Live<sparkScript>());
		Do("send Main initCleaningScene", "frames 60");
		Assert.Equal(0, Live<particleScript>() + Live<sparkScript>());
		float trash = Find("cleanScene/trash1").transform.position.y;
		Do("frames 10");
		Assert.NotEqual(trash, Find("cleanScene/trash1").transform.position.y);
	}

	[Fact]
	public void SoundHandlerPlaysAndFadesOnlyTheSourcesWithAFader()
	{
		Do("frames 2");
		soundHandler s = soundHandler.myInstance;
		s.playSound(s.petSad);
		Assert.True(Printed("sound: petSad"));
		// Only brush has a fader: two frames lower it from 1 to 0.81, while button stays at 1.
		s.brush.volume = s.button.volume = 1;
		Do("frames 2");
		Assert.Equal(0.81f, s.brush.volume, 3);
		Assert.Equal(1f, s.button.volume);
	}

	[Fact]
	public void ScreenSizeFollowsTheResolutionUpTo480By800()
	{
		// The expected sizes are the pixel sizes divided by 100: 1080 by 1920 is capped to 480 by
		// 800, giving 4.8 by 8, and 320 by 480 gives 3.2 by 4.8.
		Screen.currentResolution = new Resolution { width = 1080, height = 1920 };
		Do("frames 1");
		Assert.Equal(4.8f, pixelPerfectScript.screenCamWidth, 4);
		Assert.Equal(8f, pixelPerfectScript.screenCamHeight, 4);
		Screen.currentResolution = new Resolution { width = 320, height = 480 };
		// The public constructor registers the object, so AddComponent puts the new script into
		// Engine.behaviours and the next frame runs it at the smaller resolution.
		new GameObject("small").AddComponent<pixelPerfectScript>();
		Do("frames 1");
		Assert.Equal(3.2f, pixelPerfectScript.screenCamWidth, 4);
		Assert.Equal(4.8f, pixelPerfectScript.screenCamHeight, 4);
	}
}
