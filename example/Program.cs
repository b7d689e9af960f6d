// The start: does the Unity host's part on the engine stand-in. It builds the scene and the
// prefabs in code as the scene file would hold them, taps a level as the map screen does, then
// plays the actions given on the command line.
using System.Globalization;
using UnityEngine;

public static class Game
{
	public static GameObject background;
	public static UIButton pauseButton;

	static GameObject Make (string name, Transform parent, float x, float y)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	static void Circle (GameObject go, float radius)
	{
		go.AddComponent<Collider2D> ().radius = radius;
	}

	static UILabel Label (string name, Transform parent)
	{
		return Make (name, parent, 0, 0).AddComponent<UILabel> ();
	}

	static UIButton Button (string name, Transform parent, System.Action onClick)
	{
		GameObject go = Make (name, parent, 0, 0);
		go.AddComponent<BoxCollider> ();
		UIButton button = go.AddComponent<UIButton> ();
		button.onClick = onClick;
		return button;
	}

	static AudioSource Music (GameObject go)
	{
		return go.AddComponent<AudioSource> ();
	}

	/// <summary>A fresh scene: the player on the left, the wolf on the right, inside the bounds.</summary>
	public static void Build ()
	{
		// Reset comes first so nothing from an earlier build stays in the scene. The fixed seed
		// makes every run and every test draw the same random numbers.
		Engine.Reset ();
		Random.InitState (1);
		// Prefabs are registered before any scene object exists, so any object that loads one by
		// path during the first frame finds it.
		RegisterPrefabs ();

		GameManager game = Make ("GameManager", null, 0, 0).AddComponent<GameManager> ();
		// The bounds are the world positions of these four children, and the parent sits at the
		// origin, so x runs from -10 to 10 and y from -6 to 8.
		game.xL = Make ("xL", game.transform, -10, 0).transform;
		game.xR = Make ("xR", game.transform, 10, 0).transform;
		game.yD = Make ("yD", game.transform, 0, -6).transform;
		game.yU = Make ("yU", game.transform, 0, 8).transform;

		SoundController sound = Make ("SoundController", null, 0, 0).AddComponent<SoundController> ();
		sound.shoot = new AudioClip ("Shoot");
		sound.bump = new AudioClip ("Bump");
		sound.click = new AudioClip ("Click");
		sound.gold = new AudioClip ("Gold");
		sound.wolfFail = new AudioClip ("WolfFail");
		sound.bumpFail = new AudioClip ("BumpFail");
		sound.girlFail = new AudioClip ("GirlFail");
		sound.gameFail = new AudioClip ("GameFail");
		sound.gameVictory = new AudioClip ("GameVictory");
		sound.volume = 1;
		sound.picth = 1;
		sound.sourceBGL = Music (sound.gameObject);

		Make ("BackGroundController", null, 0, 0).AddComponent<BackGroundController> ();

		MainUI ui = Make ("UI Root", null, 0, 0).AddComponent<MainUI> ();
		ui.Content = Make ("Content", ui.transform, 0, 0);
		Transform content = ui.Content.transform;
		ui.levelLable = Label ("Level", content);
		ui.spriteTime = Make ("IconTime", content, 0, 0).AddComponent<UISprite> ();
		ui.lableTime = Label ("Time", content);
		ui.numberHelmet = Label ("NumberHelmet", content);
		ui.numberAddtime = Label ("NumberAddTime", content);
		ui.numberFullpath = Label ("NumberFullPath", content);
		ui.btnAddTime = Button ("AddTime", content, ui.OnUseAddTime);
		ui.btnFullPath = Button ("FullPath", content, ui.OnUseFullPath);
		ui.btnHelmet = Button ("Helmet", content, ui.OnUseHelmet);
		// Kept in a static field because MainUI is given no reference to it; Main and the tests
		// click it from here.
		pauseButton = Button ("Pause", content, ui.OnPause);
		background = Make ("BackGround", ui.transform, 0, 0);
		// This collider takes the touches, and the tests expect it to be off while an arrow is in
		// flight.
		ui.boxcolliderBG = background.AddComponent<BoxCollider> ();
		background.AddComponent<BackGround> ().sliderEnergy = Make ("Energy", content, 0, 0).AddComponent<UISlider> ();

		// The player stands at (-6, -3). The bow child at local (0, 1) puts the bow at world (-6,
		// -2).
		PlayerController player = Make ("Player", null, -6, -3).AddComponent<PlayerController> ();
		player.rotationTransform = Make ("Bow", player.transform, 0, 1).transform;
		player.rightHand = Make ("RightHand", player.rotationTransform, 0.05f, 0).transform;
		GameObject arrow = Make ("Arrow", player.rotationTransform, 0, 0);
		// Only this body has the Bullet tag. The helmet test relies on an untagged body passing
		// the helmet without removing it.
		arrow.tag = "Bullet";
		arrow.AddComponent<Bullet> ();
		Circle (arrow, 0.5f);
		arrow.AddComponent<Rigidbody2D> ().isKinematic = true;
		player.arrow = arrow.transform;
		player.lineArchor = Make ("LineArchor", player.rotationTransform, 0, 0).transform;
		player.line1 = Make ("Line1", player.lineArchor, 0, 0.5f).transform;
		player.line2 = Make ("Line2", player.lineArchor, 0, -0.5f).transform;
		player.target = Make ("Target", player.transform, 0, 0).transform;
		player.targetFail = Make ("TargetFail", player.transform, -3, 0).transform;

		// Placed at the bow's world position (-6, -2), so the path dots start where the arrow
		// does.
		BulletController path = Make ("BulletController", null, -6, -2).AddComponent<BulletController> ();
		// Twenty dots, all hidden until a drag shows the path. The aiming test expects all 20 to
		// be shown.
		path.points = new GameObject[20];
		for (int i = 0; i < path.points.Length; i++) {
			path.points [i] = Make ("Dot", path.transform, 0, 0);
			path.points [i].SetActive (false);
		}

		LevelController level = Make ("LevelController", null, 0, 0).AddComponent<LevelController> ();
		level.stageController = level.gameObject.AddComponent<StageController> ();

		// The wolf's head sits at world (5, -2). The fruit stack is parented to it, and the helmet
		// hangs 0.3 below it.
		WolfController wolf = Make ("Wolf", null, 5, -3).AddComponent<WolfController> ();
		wolf.anim = wolf.gameObject.AddComponent<Animator> ();
		wolf.pivot = Make ("Head", wolf.transform, 0, 1).transform;
		wolf.helmet = Make ("Helmet", wolf.pivot, 0, -0.3f);
		wolf.helmet.AddComponent<HelmetController> ();
		Circle (wolf.helmet, 0.4f);
		// Hidden until the helmet item is used.
		wolf.helmet.SetActive (false);
		wolf.rock = Make ("Rock", wolf.transform, -0.5f, 0.5f).AddComponent<Rock> ();
		wolf.rock.core = Make ("Core", wolf.rock.transform, 0, 0);

		Make ("BAdmodController", null, 0, 0).AddComponent<BAdmodController> ();
	}

	static void RegisterPrefabs ()
	{
		// The size is the collider radius. The stack tests rely on 0.18 for the tomato.
		Fruit ("Fruit_Bi", 0.4f);
		Fruit ("Fruit_Ca", 0.25f);
		Fruit ("Fruit_Tomato", 0.18f);
		Resources.Register (GameConfig.OBJECT_PATH + "BagGold", () => {
			GameObject bag = new GameObject ("BagGold");
			BagGoldController gold = bag.AddComponent<BagGoldController> ();
			gold.anim = bag.AddComponent<Animator> ();
			gold.anim.AddClip ("state", 1, 0.3f, "OnBump");
			Circle (bag, 0.32f);
			return bag;
		});
		Resources.Register (GameConfig.OBJECT_PATH + "BG_1", () => {
			GameObject bg = new GameObject ("BG_1");
			bg.AddComponent<BackGround1> ().backgroundMusic = Music (bg);
			GameObject day = Make ("Day", bg.transform, 0, 6);
			day.AddComponent<DayController> ();
			Circle (day, 0.8f);
			return bg;
		});
		Resources.Register (GameConfig.OBJECT_PATH + "BG_2", () => {
			GameObject bg = new GameObject ("BG_2");
			BackGround2 bg2 = bg.AddComponent<BackGround2> ();
			bg2.backgroundMusic = Music (bg);
			GameObject bubble = Make ("BongBong", bg.transform, 0, -4);
			BongBongController bong = bubble.AddComponent<BongBongController> ();
			bong.time = 1;
			bong.render = bubble.AddComponent<SpriteRenderer> ();
			bong.anim = bubble.AddComponent<Animator> ();
			Circle (bubble, 0.5f);
			bg2.bongbong = bubble.transform;
			return bg;
		});
		Resources.Register (GameConfig.OBJECT_PATH + "BG_3", () => {
			GameObject bg = new GameObject ("BG_3");
			bg.AddComponent<BackGround3> ().backgroundMusic = Music (bg);
			return bg;
		});
		Resources.Register (GameConfig.OBJECT_PATH + "BG_4", () => {
			GameObject bg = new GameObject ("BG_4");
			bg.AddComponent<BackGround4> ().backgroundMusic = Music (bg);
			return bg;
		});
		// Missing art: each view is a blank placeholder.
		foreach (ViewIndex view in System.Enum.GetValues (typeof(ViewIndex))) {
			// Copied into a local for each view so each builder keeps its own name.
			string name = view.ToString ();
			Resources.Register (GameConfig.GUI_PREFAB_BASE_PATH + name, () => new GameObject (name));
		}
	}

	/// <summary>A root with one child that holds the fruit, its hit clips and its collider.</summary>
	static void Fruit (string name, float size)
	{
		Resources.Register (GameConfig.OBJECT_PATH + name, () => {
			GameObject root = new GameObject (name);
			GameObject body = Make ("Body", root.transform, 0, 0);
			TomatoController fruit = body.AddComponent<TomatoController> ();
			fruit.anim = body.AddComponent<Animator> ();
			fruit.anim.AddClip ("state", 1, 0.3f, "OnBump");
			fruit.anim.AddClip ("state", 3, 0.3f, "OnBumpIce");
			fruit.anim.AddClip ("state", 5, 0.3f, "OnBumpMN");
			fruit.parrent = body.AddComponent<SpriteRenderer> ();
			Circle (body, size);
			return root;
		});
	}

	/// <summary>The first frame, then what the map screen does when a level is tapped.</summary>
	public static void Play (int map, int level)
	{
		// One frame runs before any singleton below is read.
		Engine.Frame ();
		SingletonMono<GameManager>.instance.currentMapID = map;
		// The map ID counts from 1 and the index from 0.
		SingletonMono<GameManager>.instance.currentMapIndex = map - 1;
		SingletonMono<MainUI>.instance.OnPlay (true);
		// The level counts from 1. Map 1 lists levels 1, 2 and 3, so level 2 picks ID 2.
		SingletonMono<LevelController>.instance.SetDisplay (ConfigManager.configMap.GetMapByID (map).listLevelID () [level - 1], level);
		ViewManager.SwitchView (ViewIndex.EmptyView);
	}

	/// <summary>A touch on the background, dragged by dx, dy screen pixels and released.</summary>
	public static void Touch (float dx, float dy)
	{
		// Press, drag and release all go to the background, whose collider takes the touch.
		UICamera.Press (background, true);
		UICamera.Drag (background, new Vector2 (dx, dy));
		UICamera.Press (background, false);
	}

	/// <summary>A line for each sound played since the last status, then the HUD and the view.</summary>
	public static string Status ()
	{
		string lines = "";
		foreach (AudioClip clip in NGUITools.played) {
			lines += "sound " + clip.name + "\n";
		}
		// Cleared after reading, so each status lists only the sounds played since the previous
		// one.
		NGUITools.played.Clear ();
		LevelController level = SingletonMono<LevelController>.instance;
		return lines + SingletonMono<MainUI>.instance.levelLable.text + " | " + SingletonMono<MainUI>.instance.lableTime.text + " | fruit " + level.totalFruit + " | gold " + level.numberGold + " | " + ViewManager.currentView;
	}

	static int Main (string[] args)
	{
		if (args.Length < 2) {
			System.Console.Error.WriteLine ("usage: MAP LEVEL [DX,DY | addtime | fullpath | helmet | pause | wait:S]...");
			// Exit code 2 means too few arguments; nothing is built.
			return 2;
		}
		Build ();
		Play (int.Parse (args [0]), int.Parse (args [1]));
		System.Console.WriteLine (Status ());
		MainUI ui = SingletonMono<MainUI>.instance;
		for (int i = 2; i < args.Length; i++) {
			string action = args [i];
			if (action == "addtime") {
				UICamera.Click (ui.btnAddTime.gameObject);
			} else if (action == "fullpath") {
				UICamera.Click (ui.btnFullPath.gameObject);
			} else if (action == "helmet") {
				UICamera.Click (ui.btnHelmet.gameObject);
			} else if (action == "pause") {
				UICamera.Click (pauseButton.gameObject);
			} else if (action.StartsWith ("wait:")) {
				// Runs S seconds on top of the two that every action gets below.
				Engine.Run (float.Parse (action.Substring (5), CultureInfo.InvariantCulture));
			} else {
				// Anything else is read as DX,DY in invariant format, such as -320,-144.
				string[] drag = action.Split (',');
				Touch (float.Parse (drag [0], CultureInfo.InvariantCulture), float.Parse (drag [1], CultureInfo.InvariantCulture));
			}
			// Each action is followed by two seconds of play before its status line.
			Engine.Run (2);
			System.Console.WriteLine (Status ());
		}
		return 0;
	}
}
