// Stand-in for the 2D Toolkit (tk2d) plug-in, not its code: sprites, sprite animations, buttons,
// the scroll area and the camera, as plain values, written from the calls in src/. No rendering.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
	public class Settings
	{
		public float fieldOfView = 60f;
	}

	public Settings CameraSettings = new Settings();
}

public class tk2dCameraAnchor : MonoBehaviour
{
	public Camera AnchorCamera;
	public Vector2 AnchorOffsetPixels;
}

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
}

public class tk2dSpriteCollectionData : MonoBehaviour { }

public class tk2dSpriteAnimationClip
{
	public string name;
	public float fps = 30f;
	public int frames = 1;
	public bool loops;
}

/// <summary>Plays clips of its library; a clip that does not loop raises AnimationCompleted after its frames.</summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
	public List<tk2dSpriteAnimationClip> clips = new List<tk2dSpriteAnimationClip>();
	public bool playAutomatically;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	tk2dSpriteAnimationClip current;
	float left;

	void Start() { if (playAutomatically) Play(); }

	public void Play() { Play(clips[0].name); }

	public void Play(string clipName)
	{
		current = clips.Find(c => c.name == clipName);
		if (current == null) { Engine.error("no animation " + clipName + " on " + gameObject.name); return; }
		left = current.frames / current.fps;
		Engine.print("animation " + gameObject.name + " " + clipName);
	}

	void Update()
	{
		if (current == null || current.loops || (left -= Time.deltaTime) > 0) return;
		tk2dSpriteAnimationClip done = current;
		current = null;
		if (AnimationCompleted != null) AnimationCompleted(this, done);
	}
}

/// <summary>A tap sends messageName to targetObject while enabled.</summary>
public class tk2dButton : MonoBehaviour
{
	public string buttonDownSprite;
	public GameObject targetObject;
	public string messageName;

	public void click() { if (enabled && targetObject != null) targetObject.SendMessage(messageName); }
}

public class tk2dUIItem : MonoBehaviour
{
	public event Action<tk2dUIItem> OnClickUIItem;

	public void click() { if (OnClickUIItem != null) OnClickUIItem(this); }
}

/// <summary>Scrolling moves contentContainer and sends scrollMessage, with this area, to scrollTarget.</summary>
public class tk2dUIScrollableArea : MonoBehaviour
{
	public GameObject contentContainer;
	public float ContentLength, VisibleAreaLength;
	public GameObject scrollTarget;
	public string scrollMessage;

	public void scroll(float y)
	{
		contentContainer.transform.localPosition = new Vector3(0, y, 0);
		if (scrollTarget != null) scrollTarget.SendMessage(scrollMessage, this);
	}
}
