/*
 * Runs the in-game HUD: the level and limit labels that LevelController writes, the counts of
 * three power-ups stored on GameManager, and the buttons that spend them. OnPlay shows or hides
 * the HUD together with the level background. SetDisplayButton runs after every count change so
 * that each button is enabled only while its count is above 0.
 */
using UnityEngine;

public class MainUI : SingletonMono<MainUI>
{
	/// <summary>
	/// Enabled while playing. Rock turns it off while a thrown rock is in flight and back on when
	/// the rock lands.
	/// </summary>
	public BoxCollider boxcolliderBG;
	public GameObject Content;
	public UILabel levelLable;
	public UISprite spriteTime;
	public UILabel lableTime;
	public UILabel numberHelmet;
	public UILabel numberAddtime;
	public UILabel numberFullpath;

	public UIButton btnAddTime;
	public UIButton btnFullPath;
	public UIButton btnHelmet;

	/// <summary>
	/// Set by OnUseFullPath; nothing in this class clears it.
	/// </summary>
	public bool isFullPath = true;

	void Awake(){

	}
	// Use this for initialization
	void Start ()
	{
		SetDisplayItem ();
	}

	public void SetDisplayItem ()
	{
		numberAddtime.text = SingletonMono<GameManager>.instance.NumberAddTime.ToString ();
		numberHelmet.text = SingletonMono<GameManager>.instance.NumberHelmet.ToString ();
		numberFullpath.text = SingletonMono<GameManager>.instance.NumberFullPath.ToString ();
	}

	// Update is called once per frame
	void Update ()
	{
		
	}

	public void OnPlay (bool isPlay)
	{
		// Showing also refreshes the counts and buttons from GameManager, while hiding only turns
		// things off.
		if (isPlay) {
			Content.SetActive (true);
			boxcolliderBG.enabled = true;
			SetDisplayItem ();
			SingletonMono<BackGroundController>.instance.SetDisplayBG (SingletonMono<GameManager>.instance.currentMapID);
			SetDisplayButton ();
		} else {
			SingletonMono<BackGroundController>.instance.SetDisableBG (SingletonMono<GameManager>.instance.currentMapID);
			Content.SetActive (false);
			boxcolliderBG.enabled = false;
		}
	}

	public void OnUseAddTime ()
	{	
		// On unlimited levels the power-up is refused before any count is spent.
		if (SingletonMono<LevelController>.instance.configLevelItem.time == 0 && SingletonMono<LevelController>.instance.configLevelItem.numberBout == 0) {
			return;
		}
		if (SingletonMono<GameManager>.instance.NumberAddTime > 0) {
			SingletonMono<SoundController>.instance.Click ();
			SingletonMono<GameManager>.instance.NumberAddTime--;
			numberAddtime.text = SingletonMono<GameManager>.instance.NumberAddTime.ToString ();
			if (SingletonMono<LevelController>.instance.configLevelItem.time == 0 && SingletonMono<LevelController>.instance.configLevelItem.numberBout == 0) {
				SingletonMono<MainUI>.instance.lableTime.text = "-";
			} else if (SingletonMono<LevelController>.instance.configLevelItem.time != 0) {
				// Adds 30 seconds to the running countdown, so 12 seconds left becomes 42. SetTime
				// reads time on each tick, so no restart is needed. On shot levels the branch
				// below adds 10 shots instead.
				SingletonMono<LevelController>.instance.time += 30;
				SingletonMono<MainUI>.instance.lableTime.text = SingletonMono<LevelController>.instance.time.ToString ();
			} else if (SingletonMono<LevelController>.instance.configLevelItem.numberBout != 0) {
				SingletonMono<LevelController>.instance.numberBout += 10;
				SingletonMono<MainUI>.instance.lableTime.text = SingletonMono<LevelController>.instance.numberBout.ToString ();		
			}
			SetDisplayButton ();
		}
	}

	public void OnUseFullPath ()
	{
		if (SingletonMono<GameManager>.instance.NumberFullPath > 0) {
			SingletonMono<SoundController>.instance.Click ();
			SingletonMono<GameManager>.instance.NumberFullPath--;
			numberFullpath.text = SingletonMono<GameManager>.instance.NumberFullPath.ToString ();
			isFullPath = true;
			SetDisplayButton ();
		
		
		}
	}

	public void OnUseHelmet ()
	{
		// A helmet is refused while the wolf already wears one, so helmets do not stack.
		if (SingletonMono<GameManager>.instance.NumberHelmet > 0 && !SingletonMono<WolfController>.instance.isHelmet) {
			SingletonMono<SoundController>.instance.Click ();
			SingletonMono<GameManager>.instance.NumberHelmet--;
			numberHelmet.text = SingletonMono<GameManager>.instance.NumberHelmet.ToString ();
			SingletonMono<WolfController>.instance.SetHelmet ();
			SetDisplayButton ();
		}
	}

	public void OnPause ()
	{
		SingletonMono<SoundController>.instance.Click ();
		ViewManager.SwitchView (ViewIndex.PauseView);
	}

	public void SetDisplayButton ()
	{	
		if (SingletonMono<GameManager>.instance.NumberHelmet <= 0) {
			btnHelmet.isEnabled = false;
		} else {
			btnHelmet.isEnabled = true;
		}

		if (SingletonMono<GameManager>.instance.NumberFullPath <= 0) {
			btnFullPath.isEnabled = false;
		} else {
			btnFullPath.isEnabled = true;
		}

		if (SingletonMono<GameManager>.instance.NumberAddTime <= 0) {
			btnAddTime.isEnabled = false;
		} else {
			btnAddTime.isEnabled = true;
		}
	}
}
