/*
 * Runs one xUnit scenario per part of play against a freshly built scene and empty PlayerPrefs.
 * Each test starts a level with Game.Play and acts as a player through presses, drags, taps and
 * Shoot. It advances time with Engine.Run or Engine.Frame, then asserts on the singletons' fields,
 * the HUD labels, the current view and the sounds drained by Played. PlayerPrefs set before
 * Game.Play give the player helpers to spend. The shared aims Low, Top, Helmet, Day and Miss are
 * fixed full-power drags, so a shot's target is the same in every test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One short test for each part of play.
/// </summary>
public class PlayTests : GameTest
{
	[Fact]
	public void GameManagerLoadsTheTables ()
	{
		Game.Play (1, 1);
		// Map 1 lists levels 1 to 3, level 2 lasts 60 and holds stages 2 and 3, and stage 2 holds
		// fruit 9 and 13; the level 2 tests below rest on these rows. An id missing from a table
		// gives null rather than throwing.
		Assert.Equal (new[] { 1, 2, 3 }, ConfigManager.configMap.GetMapByID (1).listLevelID ());
		Assert.Equal (60, ConfigManager.configLevel.GetLevelByID (2).time);
		Assert.Equal (new[] { 2, 3 }, ConfigManager.configLevel.GetLevelByID (2).listStageID ());
		Assert.Equal (new[] { 9, 13 }, ConfigManager.configStage.GetStageByID (2).listFruitID ());
		Assert.Equal (50, ConfigManager.configFruit.GetFruitByID (13).numberGold);
		Assert.Equal ("Helmet", ConfigManager.configItem.GetItemtByID (4).name);
		Assert.Null (ConfigManager.configMap.GetMapByID (99));
	}

	[Fact]
	public void StartingALevelShowsTheHudAndStacksStageOneOnTheWolf ()
	{
		Game.Play (1, 2);
		Assert.True (UI.Content.activeSelf);
		Assert.Equal ("Level 2-1", UI.levelLable.text);
		Assert.Equal ("60", UI.lableTime.text);
		Assert.Equal ("IconTime", UI.spriteTime.spriteName);
		// numberFruit counts the two pieces now stacked, while totalFruit is 3; the tests below
		// show that a hit fruit lowers totalFruit and a gold bag does not.
		Assert.Equal (3, Level.totalFruit);
		Assert.Equal (2, Level.numberFruit);
		Assert.All (Level.stageController.lsFruit, fruit => Assert.Same (Wolf.pivot, fruit.trans.parent));
		// The two stacked pieces sit 0.5 apart on the wolf's pivot, the lower one at 0.18.
		Assert.Equal (0.18f, Level.stageController.lsFruit [0].trans.localPosition.y, 3);
		Assert.Equal (0.68f, Level.stageController.lsFruit [1].trans.localPosition.y, 3);
		Assert.True (Wolf.anim.GetBool ("isMove"));
		Assert.False (Wolf.isThrow);
		Assert.True (Object.FindObjectOfType<BackGround1> ().backgroundMusic.isPlaying);
		Assert.False (UI.btnHelmet.isEnabled);
	}

	[Fact]
	public void DraggingDownAndLeftAimsTheBowAndDrawsThePath ()
	{
		Game.Play (1, 1);
		// A press and a drag with no release only aim, so nothing is shot and the path shows all
		// 20 dots.
		UICamera.Press (Game.background, true);
		UICamera.Drag (Game.background, new Vector2 (-320, -144));
		Assert.Equal (20, Player.bullet.Alpha, 3);
		Assert.Equal (12.5f, Player.bullet.Velocity, 3);
		Assert.Equal (0.125f / 0.22f, Game.background.GetComponent<BackGround> ().sliderEnergy.value, 3);
		Assert.Equal (20, Player.rotationTransform.localEulerAngles.z, 3);
		Assert.Equal (20, SingletonMono<BulletController>.instance.points.Count (dot => dot.activeSelf));
		// A later drag to the right must leave the aim as it was.
		UICamera.Drag (Game.background, new Vector2 (400, 0));
		Assert.Equal (20, Player.bullet.Alpha, 3);
		Assert.Equal (12.5f, Player.bullet.Velocity, 3);
	}

	[Fact]
	public void ReleasingADragShootsTheArrowUntilItLeavesTheBounds ()
	{
		Game.Play (4, 1);
		// This is the bow's rest position, where the arrow must be again once the shot ends.
		Vector3 bow = Player.arrow.position;
		Game.Touch (-600, Miss);
		// At 0.2 s into the flight the background's collider is off, so no touch can start a
		// second shot; one shot is spent, leaving 9.
		Engine.Run (0.2f);
		Assert.False (UI.boxcolliderBG.enabled);
		Assert.True (Player.arrow.position.x > bow.x + 1);
		Assert.Equal (new[] { "Shoot" }, Played ());
		Assert.Equal (9, Level.numberBout);
		// A real shot clears isFullPath.
		Assert.False (UI.isFullPath);
		// By 2 s later the arrow has left the bounds: input is back on, the arrow is at the bow
		// again and no end view has opened.
		Engine.Run (2);
		Assert.True (UI.boxcolliderBG.enabled);
		Assert.Equal ("9", UI.lableTime.text);
		Assert.Equal (bow.x, Player.arrow.position.x, 3);
		Assert.Equal (bow.y, Player.arrow.position.y, 3);
		Assert.Equal (ViewIndex.EmptyView, ViewManager.currentView);
		// The next shot may come from another finger.
		UICamera.currentTouchID = 1;
		Shoot (Miss);
		UICamera.currentTouchID = 0;
		Assert.Equal (8, Level.numberBout);
	}

	[Fact]
	public void HitFruitIsCountedAndTheLastOfEachStageMovesOn ()
	{
		Game.Play (1, 2);
		// Low hits the bottom of the stack, and Shoot's 2 s let the arrow finish before the
		// checks.
		Shoot (Low);
		Assert.Equal (new[] { "Shoot", "Bump" }, Played ());
		Assert.Equal (1, Level.numberCachua);
		Assert.Equal (2, Level.totalFruit);
		// The hit counts in numberCachua, and the piece left drops from 0.68 to 0.32.
		Assert.Equal (0.32f, Level.stageController.lsFruit.Single ().trans.localPosition.y, 3);
		Shoot (Low);
		// The second hit clears stage 2, so stage 3 is stacked and shown as Level 2-2.
		Assert.Equal ("Level 2-2", UI.levelLable.text);
		Shoot (Low);
		Assert.Equal (2, Level.totalFruit);
		Assert.False (Fruit (0).parrent.enabled);
		Shoot (Low);
		Assert.Equal (1, Level.numberBi);
		Shoot (Low);
		Shoot (Low);
		Assert.Equal (1, Level.numberCa);
		// Six hits in all clear every fruit of level 2 and open the victory view.
		Assert.Equal (0, Level.totalFruit);
		Assert.Equal (ViewIndex.VictoryView, ViewManager.currentView);
	}

	[Fact]
	public void AGoldBagAddsItsGoldAndLeavesTheStack ()
	{
		Game.Play (1, 2);
		// Top hits the upper piece, a gold bag worth fruit 13's 50 gold. It leaves the stack
		// without lowering totalFruit, and the piece left stays at 0.18.
		Shoot (Top);
		Assert.Equal (new[] { "Shoot", "Gold" }, Played ());
		Assert.Equal (50, Level.numberGold);
		Assert.Equal (1, Level.numberFruit);
		Assert.Equal (3, Level.totalFruit);
		Assert.Equal (0.18f, Level.stageController.lsFruit.Single ().trans.localPosition.y, 3);
	}

	[Fact]
	public void ObstaclesWasteTheShotAndTheHelmetTakesAnArrow ()
	{
		// This is set before Game.Play so the level starts with one helmet to spend.
		PlayerPrefs.SetInt ("NumberHelmet", 1);
		Game.Play (1, 1);
		// Day hits an obstacle, so the shot is spent (5 to 4) and no fruit is lost.
		Shoot (Day);
		Assert.Equal (new[] { "Shoot", "BumpFail" }, Played ());
		Assert.Equal ("4", UI.lableTime.text);
		Assert.Equal (2, Level.totalFruit);
		Tap (UI.btnHelmet);
		Assert.True (Wolf.helmet.activeSelf);
		// Only an arrow takes the helmet off; any other body just passes.
		GameObject stone = new GameObject ("Stone");
		// The stone is kinematic, so the stub's Rigidbody2D.Move leaves it in place. Because it
		// has a body, Physics2D pairs it with any enabled collider within reach, and the next
		// frame sends OnTriggerEnter2D to both objects.
		stone.transform.position = Wolf.helmet.transform.position;
		stone.AddComponent<Rigidbody2D> ().isKinematic = true;
		stone.AddComponent<Collider2D> ();
		Engine.Frame ();
		Assert.True (Wolf.helmet.activeSelf);
		// The arrow takes the helmet off, yet the shot is still spent (4 to 3) with no fruit lost.
		Shoot (Helmet);
		Assert.False (Wolf.helmet.activeSelf);
		Assert.False (Wolf.isHelmet);
		Assert.Equal (2, Level.totalFruit);
		Assert.Equal ("3", UI.lableTime.text);
	}

	[Fact]
	public void BubblesGrowRiseAndStartAgain ()
	{
		Game.Play (2, 1);
		Transform bubble = Object.FindObjectOfType<BongBongController> ().transform;
		// A bubble starts at scale 0 and has grown by 3.1 s.
		Assert.Equal (0, bubble.localScale.x);
		Engine.Run (3.1f);
		Assert.InRange (bubble.localScale.x, 0.5f, 1.5f);
		float highest = bubble.position.y;
		// This steps frames while the bubble keeps rising, at most 60 × 20 of them. The checks
		// below require that its first drop is the restart at y -4 with scale near 0.
		for (int i = 0; i < 60 * 20 && bubble.position.y >= highest; i++) {
			highest = bubble.position.y;
			Engine.Frame ();
		}
		Assert.True (highest > 3);
		Assert.Equal (-4, bubble.position.y, 3);
		Assert.Equal (0, bubble.localScale.x, 1);
	}

	[Fact]
	public void TheLastFruitOnTheLastShotWinsAndUnlocksTheNextLevel ()
	{
		Game.Play (1, 1);
		// Three Day shots waste three of level 1's five shots, and the two Low shots then take
		// both fruit, the last on the last shot.
		Shoot (Day);
		Shoot (Day);
		Shoot (Day);
		Shoot (Low);
		Shoot (Low);
		// Winning with no shots left still counts as a win, and LevelIndex becomes 1 on MapIndex
		// 0.
		Assert.Equal (0, Level.numberBout);
		Assert.Equal (ViewIndex.VictoryView, ViewManager.currentView);
		Assert.Equal (1, Manager.LevelIndex);
		Assert.Equal (0, Manager.MapIndex);
	}

	[Fact]
	public void AMissOnAThrowingStageMakesTheWolfThrowTheRock ()
	{
		Game.Play (1, 1);
		Game.Touch (-600, Miss);
		// At 0.8 s after a miss the wolf throws, and the background's collider is still off, so
		// the touch below plays no sound and shoots nothing.
		Engine.Run (0.8f);
		Assert.True (Wolf.anim.GetBool ("isThrowing"));
		Assert.False (UI.boxcolliderBG.enabled);
		// Drains the sounds played so far, so that the next check sees only new ones.
		Played ();
		Game.Touch (-600, Low);
		Assert.Empty (Played ());
		// The rock hits the player, so GirlFail plays, the game-over view opens and input comes
		// back on.
		Engine.Run (1);
		Assert.Equal (new[] { "GirlFail" }, Played ());
		Assert.Equal ("-1", UI.lableTime.text);
		Assert.Equal (ViewIndex.GameOverView, ViewManager.currentView);
		Assert.True (UI.boxcolliderBG.enabled);
		Assert.False (Wolf.anim.GetBool ("isThrowing"));
		// A rock still in flight when a timed level begins costs no time and ends nothing.
		Level.RetryLevel ();
		Game.Touch (-600, Miss);
		Engine.Run (0.8f);
		Tap (Game.pauseButton);
		// The next level is the 60 s level 2. The rock thrown on level 1 arrives after it starts,
		// and 1 s later the clock reads 59 with no view opened.
		Level.OnNextLevel ();
		ViewManager.SwitchView (ViewIndex.EmptyView);
		Engine.Run (1);
		Assert.Equal ("59", UI.lableTime.text);
		Assert.Equal (ViewIndex.EmptyView, ViewManager.currentView);
	}

	[Fact]
	public void HelperButtonsSpendWhatThePlayerOwns ()
	{
		// One of each helper is owned before the level starts.
		PlayerPrefs.SetInt ("NumberAddTime", 1);
		PlayerPrefs.SetInt ("NumberFullPath", 1);
		PlayerPrefs.SetInt ("NumberHelmet", 1);
		Game.Play (1, 1);
		Assert.Equal ("1", UI.numberAddtime.text);
		Tap (UI.btnAddTime);
		// Add-time gives 10 shots (5 to 15) and spends the only one owned, which disables its
		// button.
		Assert.Equal ("15", UI.lableTime.text);
		Assert.Equal (0, PlayerPrefs.GetInt ("NumberAddTime"));
		Assert.False (UI.btnAddTime.isEnabled);
		// A tap on the disabled button changes nothing and, as the sound list below shows, plays
		// no Click.
		Tap (UI.btnAddTime);
		Assert.Equal (15, Level.numberBout);
		Shoot (Day);
		Tap (UI.btnFullPath);
		Assert.True (UI.isFullPath);
		Assert.Equal ("0", UI.numberFullpath.text);
		Tap (UI.btnHelmet);
		Assert.True (Wolf.isHelmet);
		Assert.Equal (0, Manager.NumberHelmet);
		Assert.Equal (new[] { "Click", "Shoot", "BumpFail", "Click", "Click" }, Played ());
	}

	[Fact]
	public void PauseSaveRetryAndNext ()
	{
		PlayerPrefs.SetInt ("NumberSave", 1);
		Game.Play (1, 1);
		Shoot (Low);
		Tap (Game.pauseButton);
		Assert.Equal (ViewIndex.PauseView, ViewManager.currentView);
		// Saving after a spent shot gives it back (4 to 5), spends the save and closes the pause
		// view.
		Level.SaveLevel ();
		Assert.Equal ("5", UI.lableTime.text);
		Assert.Equal (0, Manager.NumberSave);
		Assert.Equal (ViewIndex.EmptyView, ViewManager.currentView);
		// The retried level's two fruit are checked after one frame.
		Level.RetryLevel ();
		Engine.Frame ();
		Assert.Equal (2, Level.stageController.lsFruit.Count);
		Assert.Equal (2, Level.totalFruit);
		// From level 1, OnNextLevel opens level 2.
		Level.OnNextLevel ();
		Assert.Equal ("Level 2-1", UI.levelLable.text);
		Assert.Equal (2, Manager.currentLevelID);
	}

	[Fact]
	public void EachMapHasItsBackgroundAndMusic ()
	{
		Game.Play (1, 1);
		BackGround1 first = Object.FindObjectOfType<BackGround1> ();
		// OnPlay(false) hides the HUD and the map's background and stops its music, and
		// OnPlay(true) shows the same background object again.
		UI.OnPlay (false);
		Assert.False (UI.Content.activeSelf);
		Assert.False (first.gameObject.activeSelf);
		Assert.False (first.backgroundMusic.isPlaying);
		UI.OnPlay (true);
		Assert.Same (first, Object.FindObjectOfType<BackGround1> ());
		// Showing map 2 destroys the first background; first == null is the engine's test for a
		// destroyed object.
		SingletonMono<BackGroundController>.instance.SetDisplayBG (2);
		Assert.True (first == null);
		BackGround2 second = Object.FindObjectOfType<BackGround2> ();
		Assert.True (second.backgroundMusic.isPlaying);
		SingletonMono<BackGroundController>.instance.SetMusic (false);
		Assert.False (second.backgroundMusic.isPlaying);
		// After SetDisplay, bongbong moves down 0.06 in 0.1 s.
		float y = second.bongbong.localPosition.y;
		second.SetDisplay ();
		Engine.Run (0.1f);
		Assert.Equal (y - 0.06f, second.bongbong.localPosition.y, 3);
	}

	[Fact]
	public void SoundEffectsPlayOnlyWhileSoundIsOn ()
	{
		Game.Play (1, 1);
		SoundController sound = SingletonMono<SoundController>.instance;
		// Sound is on by default, yet of the two end sounds only GameVictory is heard, and the
		// level music plays.
		Assert.Equal (1, sound.IsSound);
		sound.GameVictory ();
		sound.GameFail ();
		sound.BackgroundLevel (true);
		Assert.Equal (new[] { "GameVictory" }, Played ());
		Assert.True (sound.sourceBGL.isPlaying);
		// Setting IsSound to 0 also writes Sound 0 to PlayerPrefs. From then on the level music
		// does not start, and a hit, a wolf fail and a click make no sound, though the hit still
		// counts.
		sound.IsSound = 0;
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		sound.BackgroundLevel (true);
		Assert.False (sound.sourceBGL.isPlaying);
		Shoot (Low);
		sound.WolfFail ();
		sound.Click ();
		Assert.Equal (1, Level.totalFruit);
		Assert.Empty (Played ());
	}

	[Fact]
	public void TheBannerIsShownAndRemoved ()
	{
		Engine.Frame ();
		// The banner's type and location reach AdMob unchanged, and DestroyBanner hides the
		// banner.
		SingletonMono<BAdmodController>.instance.CreateBanner (AdMobBanner.SmartBanner, AdMobLocation.BottomCenter);
		Assert.True (AdMob.bannerShown);
		Assert.Equal (AdMobBanner.SmartBanner, AdMob.bannerType);
		Assert.Equal (AdMobLocation.BottomCenter, AdMob.bannerLocation);
		SingletonMono<BAdmodController>.instance.DestroyBanner ();
		Assert.False (AdMob.bannerShown);
	}

	[Fact]
	public void AThrownItemFliesAlongItsRightAndSpins ()
	{
		GameObject item = new GameObject ("Item");
		// At 90 degrees the item's right points straight up, so Throw's speed of 10 along it gives
		// a velocity of (0, 10).
		item.transform.localEulerAngles = new Vector3 (0, 0, 90);
		Rigidbody2D body = item.AddComponent<Rigidbody2D> ();
		body.isKinematic = true;
		item.AddComponent<ItemCon> ().Throw ();
		Assert.False (body.isKinematic);
		Assert.Equal (0, body.velocity.x, 3);
		Assert.Equal (10, body.velocity.y, 3);
		// Move adds gravity before moving, so one frame of dt seconds lifts y by (10 -
		// 9.81·dt)·dt, for example about 0.164 at dt = 1/60.
		Engine.Frame ();
		Assert.InRange (item.transform.position.y, 0.1f, 0.2f);
		// A negative angular velocity means the item spins clockwise.
		Assert.True (body.angularVelocity < 0);
	}
}
