// 2D Toolkit stand-in: tk2dSpriteAnimator and its clips, written from the game's calls.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteAnimationFrame
{
	public string eventInfo = "";
}

public class tk2dSpriteAnimationClip
{
	public enum WrapMode { Loop, Once }
	public string name;
	public tk2dSpriteAnimationFrame[] frames;
	public float fps = 30;
	public WrapMode wrapMode = WrapMode.Loop;
	public tk2dSpriteAnimationFrame GetFrame(int frame) { return frames[frame]; }
	public override string ToString() { return name; }
}

/// <summary>Plays frame clips at their fps; a once-clip stops on its last frame.</summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
	public List<tk2dSpriteAnimationClip> clips = new List<tk2dSpriteAnimationClip>();
	public tk2dSpriteAnimationClip DefaultClip;
	public tk2dSpriteAnimationClip CurrentClip;
	public bool Playing;
	float clipTime;

	/// <summary>The frame shown.</summary>
	public int CurrentFrame { get { return (int)clipTime; } }
	public int actualCurrentFrame { get { return CurrentFrame; } }

	public tk2dSpriteAnimationClip GetClipByName(string name) { return clips.Find(c => c.name == name); }

	public void Play() { Play(CurrentClip ?? DefaultClip); }

	public void Play(tk2dSpriteAnimationClip clip)
	{
		CurrentClip = clip;
		clipTime = 0;
		Playing = clip != null;
	}

	public void SetFrame(int frame)
	{
		if (CurrentClip == null) CurrentClip = DefaultClip;
		if (CurrentClip != null) clipTime = frame % CurrentClip.frames.Length;
	}

	public void StopAndResetFrame()
	{
		Playing = false;
		clipTime = 0;
	}

	public virtual void LateUpdate() { UpdateAnimation(Time.deltaTime); }

	/// <summary>
	/// Only moves the frame count on. Unlike 2D Toolkit, whose animator puts each new frame's image
	/// on the sprite and raises frame events, this stub changes no sprite and raises no event.
	/// </summary>
	public void UpdateAnimation(float deltaTime)
	{
		if (!Playing) return;
		int count = CurrentClip.frames.Length;
		clipTime += deltaTime * CurrentClip.fps;
		if (CurrentClip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Loop) clipTime %= count;
		else if (clipTime >= count - 1) { clipTime = count - 1; Playing = false; }
	}
}
