/*
 * Runs a level from start to result. SetDisplay loads a level's config, shows its first stage
 * through stageController, counts its fruit and picks one of three limit modes: none, a countdown
 * timer, or a shot count. Fruit hits report back through SetNumberFruit or SetNumberFruitGold,
 * which step through the stage list and open the victory view after the last stage. SetNumberBout
 * and SetNumberBoutWolf check the shot count, and the SetTime coroutine counts the timer down.
 * Every win path runs the same progress check on GameManager, and SaveLevel refills the current
 * limit so a level can go on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelController : SingletonMono<LevelController>
{
	public int levelID;
	public ConfigLevelItem configLevelItem;
	public StageController stageController;
	public int numberFruit;
	public int totalFruit;
	/// <summary>
	/// One-based position of the level within its map. SetDisplay stores index - 1 in
	/// GameManager.currentLevelIndex, and OnNextLevel reads this value to find the end of the map.
	/// </summary>
	int indexLevel;
	/// <summary>
	/// Seconds left on a timed level, counted down by SetTime. It holds -10 when the level is not
	/// timed.
	/// </summary>
	public int time;
	/// <summary>
	/// True when the level config has both time and numberBout at 0, so no limit applies.
	/// </summary>
	bool Unlimit;
	public int numberBi;
	public int numberCa;
	public int numberCachua;
	public int numberGold;
	public int mapIndex;
	/// <summary>
	/// SetDisplay replaces this 100 with -10 whenever shots are not the limit. SetNumberBout and
	/// SetNumberBoutWolf treat any value at or below -10 as off and return early.
	/// </summary>
	public int numberBout = 100;

	public bool ispause;
	/// <summary>
	/// Stage IDs of the current level in play order. currentIndexStage indexes into this list and
	/// becomes equal to its Count once the last stage is cleared.
	/// </summary>
	List<int> lsStage= new List<int>();
	int currentIndexStage = -1 ;
	// Use this for initialization
	void Start ()
	{	
	}

	public void SaveLevel ()
	{	
		// Refills the limit to the configured full amount rather than adding a bonus: a timed
		// level restarts SetTime from configLevelItem.time, and a shot level resets numberBout.
		// Each call uses one of GameManager.NumberSave and closes the current view.
		if (configLevelItem.time == 0 && configLevelItem.numberBout == 0) {
			SingletonMono<MainUI>.instance.lableTime.text = "-";
		} else if (configLevelItem.time != 0) {
			SingletonMono<MainUI>.instance.lableTime.text = configLevelItem.time.ToString ();
			SingletonMono<MainUI>.instance.spriteTime.spriteName = "IconTime";
			SingletonMono<MainUI>.instance.spriteTime.MakePixelPerfect ();
			time = configLevelItem.time;
			ispause = true;
			// Stopping first keeps a single timer coroutine running. The coroutine clears ispause
			// as soon as it starts.
			StopCoroutine ("SetTime");
			StartCoroutine ("SetTime");
		} else if (configLevelItem.numberBout != 0) {
			SingletonMono<MainUI>.instance.lableTime.text = configLevelItem.numberBout.ToString ();
			SingletonMono<MainUI>.instance.spriteTime.spriteName = "IconLuot";
			numberBout = configLevelItem.numberBout;
			SingletonMono<MainUI>.instance.spriteTime.MakePixelPerfect ();
		}

		ispause = false;
		SingletonMono<GameManager>.instance.NumberSave--;
		ViewManager.SwitchView (ViewIndex.EmptyView);
	}

	public void OnNextLevel ()
	{
		// A map has twelve levels, so the map view opens after the level with indexLevel 12.
		// Otherwise the next consecutive level ID loads: levelID 17 at index 5 loads levelID 18 at
		// index 6.
		if (indexLevel > 11) {
			ViewManager.SwitchView (ViewIndex.MapView);
		} else {
			SetDisplay (levelID + 1, indexLevel + 1);
		}
	}

	public void RetryLevel ()
	{
		SetDisplay (levelID, indexLevel);
	}

	public void SetNumberFruit ()
	{	
		// totalFruit counts the whole level and drives the game-over checks, while numberFruit
		// counts only the current stage and drives the stage change. The gold path below lowers
		// only numberFruit, which matches SetDisplay adding to totalFruit only for fruit IDs under
		// 13.
		totalFruit--;
		numberFruit--;
		if (numberFruit == 0) {
			currentIndexStage++;
			if (currentIndexStage >= lsStage.Count) {
				// Unlocks the next level only while the player is on the newest map and on the
				// newest level; replaying an older level leaves progress alone. Winning the newest
				// level 11 wraps the counter to 0 and the map index goes up.
				if (SingletonMono<GameManager>.instance.currentMapIndex >= SingletonMono<GameManager>.instance.MapIndex) {
					if (SingletonMono<GameManager>.instance.LevelIndex >= 11 && SingletonMono<GameManager>.instance.LevelIndex == SingletonMono<GameManager>.instance.currentLevelIndex) {
						SingletonMono<GameManager>.instance.LevelIndex = 0;
						SingletonMono<GameManager>.instance.MapIndex++;
					} else if (SingletonMono<GameManager>.instance.LevelIndex == SingletonMono<GameManager>.instance.currentLevelIndex) {
						SingletonMono<GameManager>.instance.LevelIndex++;
					}
				}
				ViewManager.SwitchView (ViewIndex.VictoryView);
			} else {
				// The label shows the level and a one-based stage number, so currentIndexStage 1
				// on level 3 gives "Level 3-2".
				SingletonMono<MainUI>.instance.levelLable.text = "Level " + indexLevel + "-" + (currentIndexStage + 1).ToString ();
				stageController.SetDisplay (lsStage [currentIndexStage]);
			}
		}
	}

	public void SetNumberFruitGold ()
	{	
		numberFruit--;
		if (numberFruit == 0) {
			currentIndexStage++;
			if (currentIndexStage >= lsStage.Count) {
				// Both branches need LevelIndex to equal currentLevelIndex. Once one call in a win
				// has moved LevelIndex, a second call (for example SetNumberBout after the last
				// fruit) changes nothing.
				if (SingletonMono<GameManager>.instance.currentMapIndex >= SingletonMono<GameManager>.instance.MapIndex) {
					if (SingletonMono<GameManager>.instance.LevelIndex >= 11 && SingletonMono<GameManager>.instance.LevelIndex == SingletonMono<GameManager>.instance.currentLevelIndex) {
						SingletonMono<GameManager>.instance.LevelIndex = 0;
						SingletonMono<GameManager>.instance.MapIndex++;
					} else if (SingletonMono<GameManager>.instance.LevelIndex == SingletonMono<GameManager>.instance.currentLevelIndex) {
						SingletonMono<GameManager>.instance.LevelIndex++;
					}
				}
				ViewManager.SwitchView (ViewIndex.VictoryView);
			} else {
				SingletonMono<MainUI>.instance.levelLable.text = "Level " + indexLevel + "-" + (currentIndexStage + 1).ToString ();
				stageController.SetDisplay (lsStage [currentIndexStage]);
			}
		}
	}
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void SetNumberBout ()
	{
		// Shows and tests the count without lowering it. At 0 or below, the level is lost if any
		// counted fruit is left; otherwise it is won with the same progress check as
		// SetNumberFruit.
		if (Unlimit || numberBout <= -10) {
			return;
		}
		SingletonMono<MainUI>.instance.lableTime.text = numberBout.ToString ();
		if (numberBout <= 0) {
			if (totalFruit > 0) {
				ViewManager.SwitchView (ViewIndex.GameOverView);
			} else {
				if (SingletonMono<GameManager>.instance.currentMapIndex >= SingletonMono<GameManager>.instance.MapIndex) {
					if (SingletonMono<GameManager>.instance.LevelIndex >= 11 && SingletonMono<GameManager>.instance.LevelIndex == SingletonMono<GameManager>.instance.currentLevelIndex) {
						SingletonMono<GameManager>.instance.LevelIndex = 0;
						SingletonMono<GameManager>.instance.MapIndex++;
					} else if (SingletonMono<GameManager>.instance.LevelIndex == SingletonMono<GameManager>.instance.currentLevelIndex) {
						SingletonMono<GameManager>.instance.LevelIndex++;
					}
				}
                	ViewManager.SwitchView (ViewIndex.VictoryView);
			}
		}
	}

	/// <summary>
	/// A rock that hits its target costs 5 shots. The deduction happens even on unlimited and timed
	/// levels, but it is not shown and no result view is opened there.
	/// </summary>
	public void SetNumberBoutWolf ()
	{
		numberBout -= 5;
		if (Unlimit || numberBout <= -10) {
			return;
		}
		if (numberBout <= 0) {
			if (totalFruit > 0) {
                	ViewManager.SwitchView (ViewIndex.GameOverView);
			} else {
				if (SingletonMono<GameManager>.instance.currentMapIndex >= SingletonMono<GameManager>.instance.MapIndex) {
					if (SingletonMono<GameManager>.instance.LevelIndex >= 11 && SingletonMono<GameManager>.instance.LevelIndex == SingletonMono<GameManager>.instance.currentLevelIndex) {
						SingletonMono<GameManager>.instance.LevelIndex = 0;
						SingletonMono<GameManager>.instance.MapIndex++;
					} else if (SingletonMono<GameManager>.instance.LevelIndex == SingletonMono<GameManager>.instance.currentLevelIndex) {
						SingletonMono<GameManager>.instance.LevelIndex++;
					}
				}
                	ViewManager.SwitchView (ViewIndex.VictoryView);
			}
		}
		SingletonMono<MainUI>.instance.lableTime.text = numberBout.ToString ();
	}

	public void GameOver ()
	{
		// Only the countdown stops; the shot and fruit counters are left as they are.
		StopCoroutine ("SetTime");
	}

	IEnumerator SetTime ()
	{	
		// StartCoroutine runs this up to the first yield at once, so ispause is already false when
		// SetDisplay or SaveLevel returns.
		ispause = false;
		// One tick per second while not paused. When time starts at -10 the loop never runs.
		// Running out with totalFruit at 0 opens no view here.
		while (time > 0) {
			yield return new WaitForSeconds (1);
			if (!ispause) {
                		time--;
			}
			SingletonMono<MainUI>.instance.lableTime.text = time.ToString ();
		}
		if (totalFruit > 0) {
			ViewManager.SwitchView (ViewIndex.GameOverView);
		}

	}
	
	public void SetDisplay (int levelID_,int index)
	{
		levelID = levelID_;
		SingletonMono<GameManager>.instance.currentLevelID = levelID_;
		// GameManager keeps a zero-based index, so index 1 is stored as 0.
		SingletonMono<GameManager>.instance.currentLevelIndex = index-1;

		StopCoroutine ("SetTime");
		ispause = true;
		totalFruit = 0;
		configLevelItem = ConfigManager.configLevel.GetLevelByID (levelID);
		lsStage = configLevelItem.listStageID ();
		currentIndexStage = 0;

		numberBi = 0;
		numberCa = 0;
		numberCachua = 0;
		numberGold =0;
		stageController.SetDisplay (lsStage [currentIndexStage]);

		// Counts fruit over all stages of the level, not only the first. Only fruit IDs under 13
		// are counted, and this total is what the game-over checks wait on.
		for(int i=0;i<configLevelItem.listStageID().Count;i++){
			ConfigStageItem item = ConfigManager.configStage.GetStageByID (configLevelItem.listStageID()[i]);
			for(int j=0;j<item.listFruitID().Count;j++){
				if(item.listFruitID()[j]<13){
				totalFruit++;
				}
			}
		}



		Unlimit = false;
		// Both limits start at the -10 off value. The branch below turns on at most one of them,
		// and time wins when the config sets both.
		numberBout = -10;
		time = -10;
		if (configLevelItem.time == 0 && configLevelItem.numberBout == 0) {
			SingletonMono<MainUI>.instance.lableTime.text = " -";
			Unlimit = true;
		} else if (configLevelItem.time != 0) {
			SingletonMono<MainUI>.instance.lableTime.text = configLevelItem.time.ToString ();
			SingletonMono<MainUI>.instance.spriteTime.spriteName = "IconTime";
			SingletonMono<MainUI>.instance.spriteTime.MakePixelPerfect ();
			time = configLevelItem.time;
			StartCoroutine ("SetTime");
		} else if (configLevelItem.numberBout != 0) {
			SingletonMono<MainUI>.instance.lableTime.text = configLevelItem.numberBout.ToString ();
			SingletonMono<MainUI>.instance.spriteTime.spriteName = "IconLuot";
			numberBout = configLevelItem.numberBout;
			SingletonMono<MainUI>.instance.spriteTime.MakePixelPerfect ();
		}

		indexLevel = index;
		SingletonMono<MainUI>.instance.levelLable.text = "Level " + index + "-" + (currentIndexStage + 1).ToString ();
	}
}
