/*
 * Holds shared names and numbers: a screenshot file name, Resources path prefixes, scene names and
 * item prices.
 */
using UnityEngine;

public static class GameConfig
{
	public static string screenshotFilename = "FlyPigshare.png";

	//GUI Prefabs locations
	public const string GUI_PREFAB_BASE_PATH = "View/";
	/// <summary>
	/// Prefix for Resources.Load, so BackGroundController loads "Objects/BG_1".
	/// </summary>
	public const string OBJECT_PATH = "Objects/";
	
	public static class SceneName
	{
		public const string BOOT = "Boot";
		public const string CORE = "Core";
		public const string PUZZLE = "Puzzle";
	}

	/// <summary>
	/// Static fields rather than constants, so code can change the prices at run time.
	/// </summary>
	public static int PriceSave = 100;
	public static int PriceFullPath = 50;
	public static int PriceAddTime = 50;
	public static int PriceHelmet = 50;
}
