using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh scene, built by the example's code, and fresh PlayerPrefs; it plays
/// as a player does, through touches on the background, taps on the buttons and frames.
/// </summary>
public abstract class GameTest
{
	// Drags of -600 pixels to the left (full power), by how far down: the aim that each takes.
	protected const float Low = -105;
	protected const float Top = -140;
	protected const float Helmet = -60;
	protected const float Day = -440;
	protected const float Miss = -300;

	protected GameTest ()
	{
		PlayerPrefs.DeleteAll ();
		Game.Build ();
	}

	protected static LevelController Level { get { return SingletonMono<LevelController>.instance; } }

	protected static MainUI UI { get { return SingletonMono<MainUI>.instance; } }

	protected static GameManager Manager { get { return SingletonMono<GameManager>.instance; } }

	protected static PlayerController Player { get { return SingletonMono<PlayerController>.instance; } }

	protected static WolfController Wolf { get { return SingletonMono<WolfController>.instance; } }

	protected static void Shoot (float dy)
	{
		Game.Touch (-600, dy);
		Engine.Run (2);
	}

	protected static void Tap (UIButton button)
	{
		UICamera.Click (button.gameObject);
	}

	/// <summary>The sounds played since the last call.</summary>
	protected static string[] Played ()
	{
		string[] names = NGUITools.played.Select (clip => clip.name).ToArray ();
		NGUITools.played.Clear ();
		return names;
	}

	protected static TomatoController Fruit (int index)
	{
		return Level.stageController.lsFruit [index].trans.GetComponentInChildren<TomatoController> ();
	}
}
