using UnityEngine;

/// <summary>
/// The start of the game: loads the config tables, holds the bounds of the arrow's flight and the
/// level being played, and keeps the player's helpers and progress in PlayerPrefs.
/// </summary>
public class GameManager : SingletonMono<GameManager>
{
	public Transform xL;
	public Transform xR;
	public Transform yD;
	public Transform yU;

	public int currentMapID;
	public int currentMapIndex;
	public int currentLevelID;
	public int currentLevelIndex;

	public int NumberSave {
		get { return PlayerPrefs.GetInt ("NumberSave"); }
		set { PlayerPrefs.SetInt ("NumberSave", value); }
	}

	public int NumberAddTime {
		get { return PlayerPrefs.GetInt ("NumberAddTime"); }
		set { PlayerPrefs.SetInt ("NumberAddTime", value); }
	}

	public int NumberHelmet {
		get { return PlayerPrefs.GetInt ("NumberHelmet"); }
		set { PlayerPrefs.SetInt ("NumberHelmet", value); }
	}

	public int NumberFullPath {
		get { return PlayerPrefs.GetInt ("NumberFullPath"); }
		set { PlayerPrefs.SetInt ("NumberFullPath", value); }
	}

	public int MapIndex {
		get { return PlayerPrefs.GetInt ("MapIndex"); }
		set { PlayerPrefs.SetInt ("MapIndex", value); }
	}

	public int LevelIndex {
		get { return PlayerPrefs.GetInt ("LevelIndex"); }
		set { PlayerPrefs.SetInt ("LevelIndex", value); }
	}

	void Awake ()
	{
		ConfigManager.instance.Init ();
	}
}
