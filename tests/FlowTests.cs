/*
 * Walks the egg-care task flow and its side screens by driving Main through command strings and
 * direct state changes, then checks screens, progress bars, positions and printed lines. Open
 * enters a task as gotoTask does: it boots, sets Main.state and sends gotoTask. Drag presses an
 * object, can send its screen a start message, moves the object and releases it. Completes and At
 * hold the shared checks for a finished screen and for an object's place. Some tests also read
 * static game state such as Main.charID, YesNoDialogBox.gameTitle and the dress item indices.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class FlowTests : GameTest
{
	// Boot, then open the task of that state as gotoTask does.
	void Open(int state)
	{
		Do("frames 2");
		Main.state = state;
		Do("send Main gotoTask");
	}

	void Completes(string screen)
	{
		Assert.Equal(1, Count("sound: chime"));
		Assert.Equal(39, Get<tk2dSpriteAnimator>(screen + "/progressBar").CurrentFrame);
		Assert.True(Shown(screen + "/_interface/next"));
	}

	void At(string path, float x, float y)
	{
		Vector3 p = Find(path).transform.position;
		// Compares x and y to three decimal places and ignores z.
		Assert.Equal(x, p.x, 3);
		Assert.Equal(y, p.y, 3);
	}

	void Drag(string path, string to, string method = null)
	{
		Do("press " + path);
		// The screen is the first path segment, so a drag on nestScene/grass0 sends its message to
		// nestScene.
		if (method != null) Do("send " + path.Split('/')[0] + " " + method);
		Do("move " + to + " 10", "release");
	}

	[Fact]
	public void PromotionAnswerOpensTheStorePageAndOffersTheNextGame()
	{
		// Answering yes opens the promoted game's store page and moves the offer on to the next
		// title.
		Do("frames 2", "send YesNoDialogBox YesNoCallback true");
		Assert.True(Printed("url: market://details?id=com.zalvirel.slacking5"));
		Assert.Equal("Dolphin Care", YesNoDialogBox.gameTitle);
	}

	[Fact]
	public void CharacterSelectShowsOnlyThePickedPetAndStartsTheEggFlow()
	{
		Do("frames 2", "send Main initCharSelect");
		Assert.False(Shown("charSelect/playButton"));
		Do("send charSelect selectChar3");
		// After selectChar3, only the third of the four pets stays shown.
		Assert.Equal(new[] { false, false, true, false }, Enumerable.Range(1, 4).Select(i => Shown("charSelect/char" + i)));
		Assert.Equal(3, Main.charID);
		Assert.True(Shown("charSelect/playButton"));
		Do("send charSelect initGame");
		Assert.Equal(Main.PAINT_EGG, Main.state);
		Assert.True(Shown("paintScene"));
		Assert.False(Shown("charSelect"));
	}

	[Fact]
	public void TaskFlowWalksTheEggFlowWithAPageViewPerScreen()
	{
		Do("frames 2", "send Main initCharSelect", "send charSelect initGame");
		var flow = new[] { ("paintScene", "Paint Egg"), ("nestScene", "Prepare Nest"), ("incubateScene", "Incubate"), ("hatchScene", "Hatch"),
			("removeShellScene", "Remove Shell"), ("preenScene", "Preen"), ("feedScene", "Feeding"), ("waterScene", "Water"),
			("playScene", "Play"), ("dressScene", "Dress"), ("resultScreen", "Result") };
		for (int i = 0; i < flow.Length; i++)
		{
			if (i > 0) Do("send Main playNextTask");
			Assert.True(Shown(flow[i].Item1));
			if (i > 0) Assert.False(Shown(flow[i - 1].Item1));
			Assert.Equal("page: " + flow[i].Item2, output.Last(l => l.StartsWith("page: ")));
			// Interstitials come at hatch (i = 3) and at result (i = 10): none before hatch, one
			// from hatch through dress, and two at result.
			Assert.Equal(i < 3 ? 0 : i < 10 ? 1 : 2, Count("ad: interstitial shown"));
		}
	}

	[Fact]
	public void PaintEggPaintsAPieceAndInitResetsIt()
	{
		Open(Main.PAINT_EGG);
		// Pattern 2 replaces pattern 1, and choosing blue also swaps the brush sprite.
		Do("send paintScene activatePattern2", "send paintScene selectBlue", "send paintScene/eggBase/pattern2/piece0 colorize");
		Assert.False(Shown("paintScene/eggBase/pattern1"));
		Assert.Equal(Color.blue, Get<tk2dSprite>("paintScene/eggBase/pattern2/piece0").color);
		Assert.Equal("brush_blue", Get<tk2dSprite>("paintScene/brush").CurrentSpriteName);
		Assert.True(Shown("paintScene/_interface/next"));
		// Re-entering the task must bring pattern 1 back and reset the piece to red.
		Do("send Main gotoTask");
		Assert.True(Shown("paintScene/eggBase/pattern1"));
		Assert.Equal(Color.red, Get<tk2dSprite>("paintScene/eggBase/pattern2/piece0").color);
	}

	[Fact]
	public void PrepareNestCountsOnlyGrassOnTheNestAndCompletesWhenAllIsThere()
	{
		Open(Main.PREPARE_NEST);
		// Grass dropped off the nest, at (-3, -1.5) or at (0, -4.5), is not counted and stays
		// visible.
		Drag("nestScene/grass0", "-3 -1.5");
		Drag("nestScene/grass1", "0 -4.5");
		Assert.Equal(0, Get<tk2dSpriteAnimator>("nestScene/progressBar").CurrentFrame);
		Assert.True(Shown("nestScene/grass0") && Shown("nestScene/grass1"));
		// Dropping all three at (0, -1.5) on the nest hides the grass and sets the nest animation
		// to frame 5.
		for (int i = 0; i < 3; i++) Drag("nestScene/grass" + i, "0 -1.5");
		Assert.False(Shown("nestScene/grass2"));
		Assert.Equal(5, Get<tk2dSpriteAnimator>("nestScene/nestAnim").CurrentFrame);
		Completes("nestScene");
	}

	[Fact]
	public void IncubateCompletesAfterWarmingAndFourFlips()
	{
		Open(Main.INCUBATE);
		Drag("incubateScene/egg", "-0.9 -1.22");
		Do("send incubateScene toggleLamp", "frames 49");
		Assert.True(Shown("incubateScene/_light"));
		Assert.Equal("lamp_switch_on", Get<tk2dSprite>("incubateScene/lightSwitch").CurrentSpriteName);
		// Four rounds of a flip followed by 169 frames finish the bar.
		for (int i = 0; i < 4; i++) Do("send incubateScene flipEgg", "frames 169");
		Completes("incubateScene");
	}

	[Fact]
	public void HatchCracksTheRubbedEggAndPlaysTheChick()
	{
		Open(Main.HATCH);
		Do("down 0 0");
		// Seven rubs between x 2 and x -2 crack the egg to frame 17 and start the chick's hatch
		// animation.
		for (int i = 0; i < 7; i++) Do("move 2 0 50", "move -2 0 50");
		Do("release");
		Assert.Equal(17, Get<tk2dSpriteAnimator>("hatchScene/eggCrack").CurrentFrame);
		Assert.True(Shown("hatchScene/eggHat"));
		Assert.True(Get<Animation>("hatchScene/chick")["chickHatch"].time > 0);
		Completes("hatchScene");
	}

	[Fact]
	public void RemoveShellsReturnsAMissAndCompletesWithAllOnTheArea()
	{
		Open(Main.REMOVE_SHELL);
		Drag("removeShellScene/shells0", "0 0", "pickUpShell");
		// A shell dropped at (0, 0), off the area, goes back to (1, 1.5), and the bar stays at 0.
		At("removeShellScene/shells0", 1, 1.5f);
		Assert.Equal(0, Get<tk2dSpriteAnimator>("removeShellScene/progressBar").CurrentFrame);
		for (int i = 0; i < 3; i++) Drag("removeShellScene/shells" + i, "-1 -2", "pickUpShell");
		Completes("removeShellScene");
	}

	[Fact]
	public void PreenShowsThePetsFeathersAndCompletesWhenAllArePicked()
	{
		// Set before Open so that the preen screen uses pet 4's feathers.
		Main.charID = 4;
		Open(Main.PREEN);
		Assert.Equal("feather4", Get<tk2dSprite>("preenScene/feathers0").CurrentSpriteName);
		for (int i = 0; i < 4; i++) Do("send preenScene/feathers" + i + " picked");
		Completes("preenScene");
	}

	[Fact]
	public void FeedCompletesWhenTheThirdEatAnimationEnds()
	{
		Open(Main.FEED);
		for (int i = 1; i <= 3; i++)
		{
			Drag("feedScene/food", "0 0.5", "startDrag");
			// No chime yet right after the drop, because completion waits for the eat animation.
			Assert.Equal(0, Count("sound: chime"));
			Do("frames 40");
			// Each feeding adds 13 frames: 13, then 26, then 39, which completes the screen.
			Assert.Equal(13 * i, Get<tk2dSpriteAnimator>("feedScene/progressBar").CurrentFrame);
		}
		Assert.False(Shown("feedScene/food"));
		Completes("feedScene");
	}

	[Fact]
	public void WaterFillsTheBowlAndCompletesWhenTheDrinkEnds()
	{
		Open(Main.WATER);
		// The jar is held tilted at (-0.6, -1) for 150 frames before release and is hidden
		// afterwards.
		Do("press waterScene/jarAnim", "send waterScene isDrag", "move -0.6 -1 10", "frames 150", "release");
		Assert.False(Shown("waterScene/jarAnim"));
		Completes("waterScene");
	}

	[Fact]
	public void PlayCompletesWhenEveryEggIsOnItsAnchor()
	{
		Open(Main.PLAY);
		for (int i = 0; i < 3; i++) Do("send playScene/eggList" + i + " pickedUp");
		// After pickedUp, the third egg sits on its anchor at (0.5, 1).
		At("playScene/eggList2", 0.5f, 1);
		Completes("playScene");
	}

	[Fact]
	public void DressOpensAPanelAndWearsTheItemsPicked()
	{
		Open(Main.DRESS);
		// useitemK_N puts item K on frame N - 1: 3_4 gives frame 3, and 1_2 followed by 1_3 leaves
		// frame 2.
		Do("send dressScene initItem3Panel", "send dressScene/dress useitem3_4", "send dressScene/dress useitem1_2", "send dressScene/dress useitem1_3");
		Assert.True(Shown("dressScene/item3Panel"));
		Assert.False(Shown("dressScene/mainPanel"));
		Assert.Equal(3, Get<tk2dSpriteAnimator>("dressScene/dress/item3_Parent/item3_anim").CurrentFrame);
		Assert.Equal(2, Get<tk2dSpriteAnimator>("dressScene/dress/item1_Parent/item1_anim").CurrentFrame);
		Assert.True(Shown("dressScene/dress/item1_Parent/item1_anim"));
	}

	[Fact]
	public void ResultShowsTheDressAndAdvertsAndPutsThePictureInTheGallery()
	{
		Open(Main.DRESS);
		Do("send dressScene/dress useitem2_3", "send Main playNextTask", "frames 1");
		Assert.True(Shown("resultScreen/dress/item2_Parent/item2_anim"));
		Assert.Equal(2, Get<tk2dSpriteAnimator>("resultScreen/dress/item2_Parent/item2_anim").CurrentFrame);
		Assert.True(Enumerable.Range(1, 3).All(i => Shown("resultScreen/advert" + i)));
		float[] y = Enumerable.Range(1, 3).Select(i => Find("resultScreen/advert" + i).transform.position.y).ToArray();
		// The top advert's top edge (y + 1) stays at or below 4, each advert sits at least 1 below
		// the one above, and the lowest one's bottom edge (y - 1) stays above the menu button's y
		// + 0.5.
		Assert.True(y[0] + 1 <= 4 && y[0] - 1 >= y[1] && y[1] - 1 >= y[2] && y[2] - 1 > Find("resultScreen/menuBut").transform.position.y + 0.5f);
		Assert.Equal(1, Count("ad: interstitial shown"));
		Do("send resultScreen takePicture", "frames 6");
		// Substring drops the "screenshot: " and "gallery: " prefixes, which are 12 and 9
		// characters long.
		string shot = output.Single(l => l.StartsWith("screenshot: ")).Substring(12);
		string name = output.Single(l => l.StartsWith("gallery: ")).Substring(9);
		string moved = Path.Combine(AVAndroidInterface.getGaleryUrl(), name);
		Assert.True(File.Exists(moved));
		// The shot is moved into the gallery folder, not copied; the test then deletes it.
		Assert.False(File.Exists(shot));
		File.Delete(moved);
		Assert.True(Printed("sound: cameraSnap"));
		Assert.True(Shown("resultScreen/cameraFlash"));
	}

	[Fact]
	public void SplashWaitsSevenSecondsWhenHouseAdsAreNotReady()
	{
		Do("frames 2");
		AVHouseAdManager.ready = false;
		// At 1/60 s a frame, seven seconds is 420 frames, which lies between the checks at 400 and
		// 430.
		Do("send Main initSplashScreen", "frames 400");
		Assert.True(Shown("splashScreen"));
		Assert.False(Shown("mainMenu"));
		Do("frames 30");
		Assert.True(Shown("mainMenu"));
		Assert.False(Shown("splashScreen"));
	}

	[Theory]
	[InlineData(1, true)]
	[InlineData(2, false)]
	public void RatePopUpShowsOnTheNestScreenInTheFirstGameOnly(int games, bool shown)
	{
		Do("frames 2");
		// Each pass starts a new game through character select; only the first game's nest screen
		// shows the rate pop-up.
		for (int i = 0; i < games; i++) Do("send Main initCharSelect", "send charSelect initGame");
		Assert.False(Shown("ratePanel"));
		Do("send Main playNextTask");
		Assert.Equal(shown, Shown("ratePanel"));
	}

	[Fact]
	public void PlayNextTaskMovesEveryStateToItsNextScreen()
	{
		Do("frames 2");
		var steps = new[] {
			(Main.PAINT_EGG, Main.PREPARE_NEST, "nestScene"), (Main.PREPARE_NEST, Main.INCUBATE, "incubateScene"),
			(Main.INCUBATE, Main.HATCH, "hatchScene"), (Main.HATCH, Main.REMOVE_SHELL, "removeShellScene"),
			(Main.REMOVE_SHELL, Main.PREEN, "preenScene"), (Main.PREEN, Main.FEED, "feedScene"), (Main.FEED, Main.WATER, "waterScene"),
			(Main.WATER, Main.PLAY, "playScene"), (Main.PLAY, Main.DRESS, "dressScene"), (Main.DRESS, Main.RESULT, "resultScreen"),
			(Main.WASHING, Main.SHOWER, "showerScene"), (Main.SHOWER, Main.DRYING, "dryingScene"), (Main.DRYING, Main.BRUSH, "brushScene"),
			(Main.BRUSH, Main.FEED, "feedScene"), (Main.CLEANING, Main.DECORATE, "decorateScene"), (Main.DECORATE, Main.FEED, "feedScene"),
			(Main.BUFF, Main.TICKLE, "tickleScene"), (Main.TICKLE, Main.PLAY, "playScene"), (Main.KISS, Main.SICK, "sickScene"),
			(Main.SICK, Main.DRESS, "dressScene"), (Main.RESULT, Main.RESULT, "resultScreen"), (99, Main.RESULT, "resultScreen") };
		// Each row sets a state and expects the next state and screen. RESULT leads to itself, and
		// the unknown state 99 falls to RESULT.
		foreach (var (from, to, screen) in steps)
		{
			Main.state = from;
			Do("send Main playNextTask");
			Assert.Equal(to, Main.state);
			Assert.True(Shown(screen), screen);
		}
	}

	[Fact]
	public void ScreenNamesCoverEveryStateAndDefaultToResult()
	{
		string[] names = { "Washing", "Shower", "Drying", "Brushing", "Play", "Feeding", "Buff", "Tickle", "Kiss", "Sick", "Dress", "Result",
			"Clean", "Decorate", "Paint Egg", "Prepare Nest", "Incubate", "Hatch", "Remove Shell", "Preen", "Water", "Result" };
		// There are twenty-two indices, and the last expects Result again as the default.
		Assert.Equal(names, Enumerable.Range(0, 22).Select(Main.getScreenName));
	}

	[Fact]
	public void PaintingStopsOnceTheEggHasMovedOn()
	{
		Open(Main.PAINT_EGG);
		// Once the flow has moved on to the nest, colorize on the carried egg's piece must leave
		// it yellow.
		Do("send Main playNextTask", "send nestScene/eggBase/pattern1/piece0 colorize");
		Assert.Equal(Color.yellow, Get<tk2dSprite>("nestScene/eggBase/pattern1/piece0").color);
	}

	[Fact]
	public void IncubationPausesWithTheLampOffAndWaitsAtEachFlipMark()
	{
		Open(Main.INCUBATE);
		tk2dSpriteAnimator bar = Get<tk2dSpriteAnimator>("incubateScene/progressBar");
		Drag("incubateScene/egg", "-0.9 -1.22");
		// Sixty frames with the lamp off leave the bar at 0.
		Do("frames 60");
		Assert.Equal(0, bar.CurrentFrame);
		Do("send incubateScene toggleLamp", "frames 20", "send incubateScene toggleLamp", "frames 30");
		// Twenty lit frames and then thirty dark ones give frame 3, so dark frames add nothing.
		Assert.Equal(3, bar.CurrentFrame);
		Do("send incubateScene toggleLamp", "frames 60");
		// Sixty more lit frames stop the bar at frame 7, where the hand appears over the egg's
		// spot.
		Assert.Equal(7, bar.CurrentFrame);
		Assert.True(Shown("incubateScene/hand"));
		At("incubateScene/hand", -0.9f, -1.22f);
	}

	[Fact]
	public void CollisionAreaHitsWithinItsThresholdOffsetByItsPlace()
	{
		Do("frames 2");
		collisionArea area = Get<collisionArea>("removeShellScene/collision");
		// At y -2.1, x -1.29 hits and x -1.31 misses, so the edge of the threshold lies between
		// them; a point near the origin misses.
		Assert.True(area.testPoint(new Vector3(-1.29f, -2.1f)));
		Assert.False(area.testPoint(new Vector3(-1.31f, -2.1f)));
		Assert.False(area.testPoint(new Vector3(-0.1f, -0.1f)));
		// pointIDTest accepts that point with id 0 and rejects it with id 1.
		Assert.True(area.pointIDTest(0, new Vector3(-1.29f, -2.1f)));
		Assert.False(area.pointIDTest(1, new Vector3(-1.29f, -2.1f)));
	}

	[Fact]
	public void DraggerResultDecaysAwayFromItsTestArea()
	{
		Open(Main.FEED);
		draggerUtil food = Get<draggerUtil>("feedScene/food");
		Do("press feedScene/food", "move 0.2 0.5 5");
		for (int i = 0; i < 3; i++) Do("move -0.2 0.5 2", "move 0.2 0.5 2");
		// Small rubs around (0, 0.5) build result up to 10.
		Assert.Equal(10, food.result);
		Do("move 1.5 0.5 5");
		for (int i = 0; i < 3; i++) Do("move 1.3 0.5 2", "move 1.7 0.5 2");
		// Rubbing around x 1.5, away from the area, makes result decay below 1.
		Assert.True(food.result < 1);
	}

	[Fact]
	public void WearingTheSameItemAgainTakesItOff()
	{
		Open(Main.DRESS);
		for (int k = 1; k <= 3; k++)
		{
			Do("send dressScene/dress useitem" + k + "_1", "send dressScene/dress useitem" + k + "_1");
			Assert.False(Shown("dressScene/dress/item" + k + "_Parent/item" + k + "_anim"));
		}
		// -1 marks each slot as empty after its second use.
		Assert.Equal(new[] { -1, -1, -1 }, new[] { dressUnitScript.item1_Current, dressUnitScript.item2_Current, dressUnitScript.item3_Current });
	}

	[Fact]
	public void PromotionWrapsAfterSevenAnswersAndIgnoresOtherAnswers()
	{
		Do("frames 2");
		// Seven yes answers reach the last promoted game and wrap the title back to the first.
		for (int i = 0; i < 7; i++) Do("send YesNoDialogBox YesNoCallback true");
		Assert.True(Printed("url: market://details?id=com.calrofen.babyatthedentist"));
		Assert.Equal("Office Slacking", YesNoDialogBox.gameTitle);
		Do("send YesNoDialogBox YesNoCallback false");
		// A no answer prints no url, so the count stays at seven.
		Assert.Equal(7, output.Count(l => l.StartsWith("url: ")));
		Assert.Equal("Office Slacking", YesNoDialogBox.gameTitle);
	}
}
