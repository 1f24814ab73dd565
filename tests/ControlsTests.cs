/*
 * Builds the language list, the activate button, the sprites and the UI timing controls through
 * Controls.Build, runs one Engine.Frame, then checks each control while collecting printed lines
 * in output.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ControlsTests
{
	readonly List<string> output = new List<string>();

	/// <summary>
	/// Each test gets its own list, because Engine.Output is replaced in every new instance.
	/// </summary>
	public ControlsTests() { Engine.Output = output.Add; }

	static Controls Build(string[] known)
	{
		Controls c = Controls.Build(known);
		Engine.Frame();
		return c;
	}

	[Fact]
	public void LanguageSelectionListsTheKnownLanguagesAndSetsThePickedOne()
	{
		Controls c = Build(new[] { "English", "Deutsch", "Français" });
		Assert.Equal(new[] { "English", "Deutsch", "Français" }, c.list.items);
		Assert.Equal("English", c.list.value);
		c.list.value = "Français";
		Assert.Equal("Français", Localization.language);
	}

	[Fact]
	public void LanguageSelectionWithNoKnownLanguagesKeepsItsItemsAndStillSets()
	{
		Controls c = Build(null);
		Assert.Equal(new[] { "Default" }, c.list.items);
		c.list.value = "Deutsch";
		Assert.Equal("Deutsch", Localization.language);
	}

	[Fact]
	public void ButtonActivateClickSetsTheTargetsState()
	{
		Controls c = Build(null);
		c.activate.gameObject.SendMessage("OnClick");
		Assert.False(c.activate.target.activeSelf);
		// With state true, the clicks must leave the target active; two clicks show that a click
		// sets the state rather than toggling it.
		c.activate.state = true;
		c.activate.gameObject.SendMessage("OnClick");
		c.activate.gameObject.SendMessage("OnClick");
		Assert.True(c.activate.target.activeSelf);
	}

	[Fact]
	public void ButtonActivateWithoutTargetIgnoresTheClick()
	{
		Controls c = Build(null);
		c.activate.target = null;
		Assert.Null(Record.Exception(() => c.activate.gameObject.SendMessage("OnClick")));
	}

	[Fact]
	public void SpritesReportTheirOwnTypeAndInputSavedIsAnInput()
	{
		Controls c = Build(null);
		// Setting the first sprite to Simple must not stick, because each sprite reports its own
		// fixed type.
		c.sprites[0].type = UISprite.Type.Simple;
		Assert.Equal(new[] { UISprite.Type.Filled, UISprite.Type.Sliced, UISprite.Type.Tiled }, c.sprites.Select(s => s.type));
		Assert.IsAssignableFrom<UIInput>(c.input);
	}

	[Fact]
	public void UISpriteAnimatorRunsWhilePausedAndUITouchCopiesATouch()
	{
		Controls c = Build(null);
		Time.timeScale = 0;
		// Thirty frames at time scale 0 still bring the animator to frame 5.
		for (int i = 0; i < 30; i++) Engine.Frame();
		Assert.Equal(5, c.animator.CurrentFrame);
		var touch = new tk2dUITouch(new Touch { phase = TouchPhase.Moved, fingerId = 2, position = new Vector2(120, 300), deltaPosition = new Vector2(4, -2), deltaTime = 0.25f });
		// The expected string lists the phase, finger id, position, delta and delta time, in that
		// order.
		Assert.Equal("Moved,2,(120.0, 300.0),(4.0, -2.0)," + 0.25f, touch.ToString());
	}

	[Fact]
	public void UITimeWhilePausedIsRealTimeCappedAtAFifteenthOfASecond()
	{
		Build(null);
		Time.timeScale = 0;
		Engine.Frame();
		Assert.Equal(1 / 60f, tk2dUITime.deltaTime, 5);
		GameObject manager = tk2dUIManager.Instance.gameObject;
		manager.SetActive(false);
		// With the manager inactive for ten frames, the gap since its last update exceeds a
		// fifteenth of a second, so the reported delta is capped at 1/15.
		for (int i = 0; i < 10; i++) Engine.Frame();
		manager.SetActive(true);
		Engine.Frame();
		Assert.Equal(1 / 15f, tk2dUITime.deltaTime, 5);
	}
}
