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

	int numberSave = 0;

	public int NumberSave {
		get {
			if (PlayerPrefs.HasKey ("NumberSave")) {
				numberSave = PlayerPrefs.GetInt ("NumberSave");
			}
			return numberSave;
		}
		set {
			numberSave = value;
			PlayerPrefs.SetInt ("NumberSave", value);
		}
	}

	int numberAddTime = 0;

	public int NumberAddTime {
		get {
			if (PlayerPrefs.HasKey ("NumberAddTime")) {
				numberAddTime = PlayerPrefs.GetInt ("NumberAddTime");
			}
			return numberAddTime;
		}
		set {
			numberAddTime = value;
			PlayerPrefs.SetInt ("NumberAddTime", value);
		}
	}

	int numberHelmet = 0;

	public int NumberHelmet {
		get {
			if (PlayerPrefs.HasKey ("NumberHelmet")) {
				numberHelmet = PlayerPrefs.GetInt ("NumberHelmet");
			}
			return numberHelmet;
		}
		set {
			numberHelmet = value;
			PlayerPrefs.SetInt ("NumberHelmet", value);
		}
	}

	int numberFullPath = 0;

	public int NumberFullPath {
		get {
			if (PlayerPrefs.HasKey ("NumberFullPath")) {
				numberFullPath = PlayerPrefs.GetInt ("NumberFullPath");
			}
			return numberFullPath;
		}
		set {
			numberFullPath = value;
			PlayerPrefs.SetInt ("NumberFullPath", value);
		}
	}

	int mapIndex = 0;

	public int MapIndex {
		get {
			if (PlayerPrefs.HasKey ("MapIndex")) {
				mapIndex = PlayerPrefs.GetInt ("MapIndex");
			}
			return mapIndex;
		}
		set {
			mapIndex = value;
			PlayerPrefs.SetInt ("MapIndex", value);
		}
	}

	int levelIndex = 0;

	public int LevelIndex {
		get {
			if (PlayerPrefs.HasKey ("LevelIndex")) {
				levelIndex = PlayerPrefs.GetInt ("LevelIndex");
			}
			return levelIndex;
		}
		set {
			levelIndex = value;
			PlayerPrefs.SetInt ("LevelIndex", value);
		}
	}

	void Awake ()
	{
		ConfigManager.instance.Init ();
	}
}
