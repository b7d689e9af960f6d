/*
 * Covers, one xUnit test each, the rules that play rests on. These are the tables' id lists, aim
 * clamping and the path's dot count, cancelled shots, armour and ice, shot and time limits,
 * unlocking, the countdown, rocks, bubbles, helper limits and the sound setting. Like the play
 * tests, each starts from a fresh scene and PlayerPrefs and presets prefs before Game.Play where
 * it needs helpers or settings. Some steps set game fields directly (ispause, LevelIndex) to reach
 * a case quickly.
 */
using FileHelpers;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that play rests on.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void IdListsDropEmptyPiecesAndAnEmptyFieldGivesNull ()
	{
		// Each string is a header line followed by two tab-separated rows; the first row's list
		// field is 1;;2; and the second row's is empty.
		ConfigMapItem[] maps = new FileHelperEngine<ConfigMapItem> ().ReadString ("h\n1\tA\t1;;2;\n2\tB\t\n");
		ConfigLevelItem[] levels = new FileHelperEngine<ConfigLevelItem> ().ReadString ("h\n1\t0\t0\t1;;2;\n2\t0\t0\t\n");
		ConfigStageItem[] stages = new FileHelperEngine<ConfigStageItem> ().ReadString ("h\n1\t0\t0\t0\t0\t1;;2;\t1\n2\t0\t0\t0\t0\t\t1\n");
		Assert.Equal (new[] { 1, 2 }, maps [0].listLevelID ());
		Assert.Equal (new[] { 1, 2 }, levels [0].listStageID ());
		Assert.Equal (new[] { 1, 2 }, stages [0].listFruitID ());
		// An empty list field gives null rather than an empty array.
		Assert.Null (maps [1].listLevelID ());
		Assert.Null (levels [1].listStageID ());
		Assert.Null (stages [1].listFruitID ());
	}

	[Fact]
	public void AimIsClampedAndStrongShotsShowFewerDotsUnlessTheFullPathIsUsed ()
	{
		PlayerPrefs.SetInt ("NumberFullPath", 1);
		Game.Play (4, 1);
		BulletController path = SingletonMono<BulletController>.instance;
		UICamera.Press (Game.background, true);
		// A drag far down is clamped to 70 degrees, both for the aim and for the bow's turn.
		UICamera.Drag (Game.background, new Vector2 (-600, -720));
		Assert.Equal (70, Player.bullet.Alpha);
		Assert.Equal (70, Player.rotationTransform.localEulerAngles.z, 3);
		UICamera.Press (Game.background, false);
		// The release shoots, and the 2 s let the arrow finish before the next aim.
		Engine.Run (2);
		UICamera.Press (Game.background, true);
		UICamera.Drag (Game.background, new Vector2 (-600, -105));
		// At full power only 8 dots of the path show.
		Assert.Equal (8, System.Array.FindAll (path.points, dot => dot.activeSelf).Length);
		UICamera.Press (Game.background, true);
		// A second Press starts a new drag, and at less power the path shows 12 dots.
		UICamera.Drag (Game.background, new Vector2 (-256, -105));
		Assert.Equal (12, System.Array.FindAll (path.points, dot => dot.activeSelf).Length);
		// Once the full path is on, the next drag shows all 20 dots.
		Tap (UI.btnFullPath);
		UICamera.Drag (Game.background, new Vector2 (-100, 0));
		Assert.Equal (20, System.Array.FindAll (path.points, dot => dot.activeSelf).Length);
	}

	[Fact]
	public void AShortDragCancelsTheShotAndSpendsNothing ()
	{
		Game.Play (1, 1);
		// A drag of 100 pixels is too short: no sound plays, no shot is spent, isFullPath is kept
		// and input stays on.
		Game.Touch (-100, -105);
		Engine.Run (2);
		Assert.Empty (Played ());
		Assert.Equal (5, Level.numberBout);
		Assert.True (UI.isFullPath);
		Assert.True (UI.boxcolliderBG.enabled);
	}

	[Fact]
	public void ArmourComesOffToWhatLiesBeneathAndIceMeltsToPlain ()
	{
		Game.Play (1, 3);
		// Level 3's first hit leaves the bottom piece in state 0 with no fruit lost.
		Shoot (Low);
		Assert.Equal (0, Fruit (0).anim.GetInteger ("state"));
		Assert.Equal (2, Level.totalFruit);
		Shoot (Low);
		Assert.Equal (1, Level.numberBi);
		Shoot (Low);
		// The piece underneath shows state 2 with parrent enabled; one more hit brings it to state
		// 0 and disables parrent, and the hit after that takes it.
		Assert.Equal (2, Fruit (0).anim.GetInteger ("state"));
		Assert.True (Fruit (0).parrent.enabled);
		Shoot (Low);
		Assert.Equal (0, Fruit (0).anim.GetInteger ("state"));
		Assert.False (Fruit (0).parrent.enabled);
		Shoot (Low);
		Assert.Equal (1, Level.numberCachua);
		Assert.Equal (ViewIndex.VictoryView, ViewManager.currentView);
	}

	[Fact]
	public void OnlyALimitedLevelIsLostOnShots ()
	{
		Game.Play (1, 1);
		// Level 1 allows 5 shots, so five misses end it.
		for (int i = 0; i < 5; i++) {
			Shoot (Day);
		}
		Assert.Equal (ViewIndex.GameOverView, ViewManager.currentView);
		Game.Play (1, 3);
		// Level 3 shows - for its shot count, and 12 misses end nothing.
		Assert.Equal ("-", UI.lableTime.text.Trim ());
		for (int i = 0; i < 12; i++) {
			Shoot (Day);
		}
		Assert.Equal (ViewIndex.EmptyView, ViewManager.currentView);
	}

	[Fact]
	public void OnlyWinningTheNewestLevelUnlocksAndAfterLevelTwelveTheNextMapOpens ()
	{
		PlayerPrefs.SetInt ("LevelIndex", 2);
		Game.Play (1, 1);
		// A win moves LevelIndex only for the newest open level: with 2 stored, winning level 1
		// leaves it at 2, and with 11 stored it stays 11.
		Shoot (Low);
		Shoot (Low);
		Assert.Equal (2, Manager.LevelIndex);
		Manager.LevelIndex = 11;
		Level.RetryLevel ();
		Shoot (Low);
		Shoot (Low);
		Assert.Equal (11, Manager.LevelIndex);
		Assert.Equal (0, Manager.MapIndex);
		// With 11 stored, level 12 is the newest, and winning it moves to MapIndex 1 with
		// LevelIndex back to 0; OnNextLevel then opens the map view.
		Level.SetDisplay (1, 12);
		Shoot (Low);
		Shoot (Low);
		Assert.Equal (0, Manager.LevelIndex);
		Assert.Equal (1, Manager.MapIndex);
		Level.OnNextLevel ();
		Assert.Equal (ViewIndex.MapView, ViewManager.currentView);
	}

	[Fact]
	public void TheCountdownHoldsWhilePausedStopsOnGameOverAndLosesAtZero ()
	{
		Game.Play (1, 2);
		// The clock counts 60 down to 57 in 3 s, holds while ispause is set, and stays stopped
		// after GameOver.
		Engine.Run (3);
		Assert.Equal ("57", UI.lableTime.text);
		Level.ispause = true;
		Engine.Run (3);
		Assert.Equal ("57", UI.lableTime.text);
		Level.ispause = false;
		Level.GameOver ();
		Engine.Run (3);
		Assert.Equal ("57", UI.lableTime.text);
		// Retry restarts the clock at 60: at 59.5 s no view has opened, and 1 s later it reads 0
		// and the game is over.
		Level.RetryLevel ();
		Engine.Run (59.5f);
		Assert.Equal (ViewIndex.EmptyView, ViewManager.currentView);
		Engine.Run (1);
		Assert.Equal ("0", UI.lableTime.text);
		Assert.Equal (ViewIndex.GameOverView, ViewManager.currentView);
	}

	[Fact]
	public void ATimedLevelClearedBeforeZeroStaysWon ()
	{
		Game.Play (1, 2);
		// Six hits clear both stages of level 2, and 50 s more run the clock to 0 without turning
		// the win into a loss.
		for (int i = 0; i < 6; i++) {
			Shoot (Low);
		}
		Assert.Equal (ViewIndex.VictoryView, ViewManager.currentView);
		Engine.Run (50);
		Assert.Equal ("0", UI.lableTime.text);
		Assert.Equal (ViewIndex.VictoryView, ViewManager.currentView);
	}

	[Fact]
	public void ARockThatFallsPastThePlayerCostsNothing ()
	{
		Game.Play (1, 1);
		// Fixes the sequence that Random draws from after this point, so the run repeats.
		Random.InitState (0);
		// The rock misses the player: only the shot sound plays, one shot is spent (5 to 4), no
		// end view opens and input is back on.
		Shoot (Miss);
		Assert.Equal (new[] { "Shoot" }, Played ());
		Assert.Equal (4, Level.numberBout);
		Assert.Equal (ViewIndex.EmptyView, ViewManager.currentView);
		Assert.True (UI.boxcolliderBG.enabled);
	}

	[Fact]
	public void ABubbleHitWastesTheShot ()
	{
		Game.Play (2, 1);
		Transform bubble = Object.FindObjectOfType<BongBongController> ().transform;
		// This steps up to 60 × 20 frames until the bubble has risen to y -1.8, into the path of a
		// Low shot.
		for (int i = 0; i < 60 * 20 && bubble.position.y < -1.8f; i++) {
			Engine.Frame ();
		}
		Played ();
		// The arrow hits the bubble: BumpFail plays, isBump is set, no fruit is lost and a shot is
		// spent (8 to 7).
		Shoot (Low);
		Assert.Equal (new[] { "Shoot", "BumpFail" }, Played ());
		Assert.True (bubble.GetComponent<Animator> ().GetBool ("isBump"));
		Assert.Equal (4, Level.totalFruit);
		Assert.Equal ("7", UI.lableTime.text);
	}

	[Fact]
	public void AddTimeFitsTheLimitAndAHelmetIsNeverWornTwice ()
	{
		PlayerPrefs.SetInt ("NumberAddTime", 2);
		PlayerPrefs.SetInt ("NumberHelmet", 2);
		Game.Play (1, 3);
		// On level 3, which has no shot limit, add-time is not spent.
		Tap (UI.btnAddTime);
		Assert.Equal (2, Manager.NumberAddTime);
		Game.Play (1, 2);
		// On the 60 s level 2, add-time adds 30, taking the clock from 60 to 90.
		Tap (UI.btnAddTime);
		Assert.Equal ("90", UI.lableTime.text);
		// A second helmet tap spends nothing while one is worn, so one helmet is left and the
		// button stays enabled.
		Tap (UI.btnHelmet);
		Tap (UI.btnHelmet);
		Assert.Equal (1, Manager.NumberHelmet);
		Assert.True (UI.btnHelmet.isEnabled);
	}

	[Fact]
	public void MusicWaitsForSoundAndOnlyTheShownMapIsHidden ()
	{
		// With sound off before the level starts, map 3's music never begins, and hiding map 4's
		// background leaves the shown map 3 background active.
		PlayerPrefs.SetInt ("Sound", 0);
		Game.Play (3, 1);
		BackGround3 shown = Object.FindObjectOfType<BackGround3> ();
		Assert.False (shown.backgroundMusic.isPlaying);
		SingletonMono<BackGroundController>.instance.SetDisableBG (4);
		Assert.True (shown.gameObject.activeSelf);
	}
}
