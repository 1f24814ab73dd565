// The package controls' example: the NGUI and 2D Toolkit files of src/ on objects of their own.
using UnityEngine;

public class Controls
{
	public UIPopupList list;
	public UIButtonActivate activate;
	public UISprite[] sprites;
	public UIInput input;
	public tk2dUISpriteAnimator animator;

	/// <summary>The controls, with the languages Localization knows (none when null).</summary>
	public static Controls Build(string[] knownLanguages)
	{
		// Must come first: Launch writes every recorded static field of the game's assembly back
		// to its start value, which would undo anything set before it.
		Scene.Launch();
		Localization.knownLanguages = knownLanguages;
		Localization.language = "English";
		var c = new Controls();
		// A tk2dUIManager sits on an object of its own, as Scene.Load does, ahead of the controls
		// made below.
		new GameObject("tk2dUIManager").AddComponent<tk2dUIManager>();
		GameObject languages = new GameObject("languages");
		c.list = languages.AddComponent<UIPopupList>();
		// Only "Default" is added here; Run lets one frame pass before printing the items, so the
		// printed list shows what the list holds by then.
		c.list.items.Add("Default");
		languages.AddComponent<LanguageSelection>();
		c.activate = new GameObject("button").AddComponent<UIButtonActivate>();
		c.activate.target = new GameObject("target");
		// The button starts with state false, so Run's OnClick is what decides the target's
		// printed activeSelf.
		c.activate.state = false;
		c.sprites = new UISprite[] { new GameObject("filled").AddComponent<UIFilledSprite>(), new GameObject("sliced").AddComponent<UISlicedSprite>(),
			new GameObject("tiled").AddComponent<UITiledSprite>() };
		c.input = new GameObject("input").AddComponent<UIInputSaved>();
		c.animator = new GameObject("animator").AddComponent<tk2dUISpriteAnimator>();
		// The clip has eight default frames at 10 fps, enough for the paused run below to show
		// whether CurrentFrame moves.
		c.animator.Play(new tk2dSpriteAnimationClip { name = "spin", fps = 10, frames = new tk2dSpriteAnimationFrame[8] });
		return c;
	}

	public static void Run()
	{
		Controls c = Build(new[] { "English", "Deutsch", "Français" });
		Engine.Frame();
		Engine.Print("languages: " + string.Join(", ", c.list.items) + " (" + Localization.language + ")");
		c.list.value = "Deutsch";
		Engine.Print("picked: " + Localization.language);
		c.activate.gameObject.SendMessage("OnClick");
		Engine.Print("target active: " + c.activate.target.activeSelf);
		foreach (UISprite s in c.sprites) Engine.Print(s.GetType().Name + ": " + s.type);
		Engine.Print(c.input.GetType().Name + " is a " + c.input.GetType().BaseType.Name);
		// With timeScale at 0, the 30 frames show whether the animator still advances while game
		// time stands still.
		Time.timeScale = 0;
		for (int i = 0; i < 30; i++) Engine.Frame();
		Engine.Print("paused 30 frames, animator frame: " + c.animator.CurrentFrame);
		// All touch fields are given, so the printed line shows how tk2dUITouch carries each of
		// them into its text.
		var touch = new tk2dUITouch(new Touch { phase = TouchPhase.Began, fingerId = 1, position = new Vector2(120, 300), deltaPosition = new Vector2(4, -2), deltaTime = 1 / 60f });
		Engine.Print("touch: " + touch);
	}
}
