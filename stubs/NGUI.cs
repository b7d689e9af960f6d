// Stand-in for the NGUI plug-in (UILabel, UISprite, UISlider, UIButton, UICamera, NGUITools): only
// the members that the game and its host call. The host touches, drags and clicks objects through
// UICamera; a touch reaches an object only while its BoxCollider is enabled.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName;

	/// <summary>There is no renderer, so there is nothing to resize.</summary>
	public void MakePixelPerfect ()
	{
	}
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;

	/// <summary>The scene's click handler.</summary>
	public Action onClick;

	void OnClick ()
	{
		if (isEnabled && onClick != null) {
			onClick ();
		}
	}
}

public class UICamera
{
	public class MouseOrTouch
	{
		public Vector2 totalDelta;
	}

	public static int currentTouchID;
	public static MouseOrTouch currentTouch = new MouseOrTouch ();

	public static void Press (GameObject go, bool pressed)
	{
		if (pressed) {
			currentTouch.totalDelta = Vector2.zero;
		}
		Send (go, "OnPress", pressed);
	}

	public static void Drag (GameObject go, Vector2 delta)
	{
		currentTouch.totalDelta = currentTouch.totalDelta + delta;
		Send (go, "OnDrag", delta);
	}

	/// <summary>A tap: press, release and click.</summary>
	public static void Click (GameObject go)
	{
		Press (go, true);
		Press (go, false);
		Send (go, "OnClick", null);
	}

	static void Send (GameObject go, string message, object value)
	{
		BoxCollider box = go.GetComponent<BoxCollider> ();
		if (box != null && box.enabled) {
			go.SendMessage (message, value);
		}
	}
}

public static class NGUITools
{
	/// <summary>The clips played, oldest first.</summary>
	public static readonly List<AudioClip> played = new List<AudioClip> ();

	public static bool GetActive (GameObject go)
	{
		return go && go.activeInHierarchy;
	}

	public static void PlaySound (AudioClip clip, float volume, float pitch)
	{
		if (clip != null && volume > 0) {
			played.Add (clip);
		}
	}
}
