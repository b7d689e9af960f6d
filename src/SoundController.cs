/*
 * Plays the game's sound effects through NGUITools.PlaySound with one shared volume and pitch, and
 * starts or stops a separate background audio source. Every effect plays only when IsSound is 1, a
 * value kept in PlayerPrefs under "Sound".
 */
using UnityEngine;

public class SoundController : SingletonMono<SoundController>
{ 
	public AudioClip shoot;
	public AudioClip bump;
	public AudioClip click;
	public AudioClip gold;
	public AudioSource sourceBGL;
	public AudioClip wolfFail;
	public AudioClip bumpFail;
	public AudioClip girlFail;
	public AudioClip gameFail;
	public AudioClip gameVictory;

	public float volume;
	public float picth;

	int isSound = 1;

	public int IsSound {
		get {
			// Reads the stored value on each get, so a value saved elsewhere takes effect at once.
			// With no key stored, the default of 1 (on) applies.
			if (PlayerPrefs.HasKey ("Sound")) {
				isSound = PlayerPrefs.GetInt ("Sound");
			}
			return isSound;
		}
		set { 
			isSound = value;
			PlayerPrefs.SetInt ("Sound", value);
		}
	}


	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void Shoot (){
		if (IsSound == 1) {
			NGUITools.PlaySound (shoot, volume, picth);
		}
	}

	public void Bump (){
		if (IsSound == 1) {
			NGUITools.PlaySound (bump,  volume, picth);
		}
	}

	public void Click (){
		if (IsSound == 1) {
			NGUITools.PlaySound (click,  volume, picth);
		}
	}

	public void BackgroundLevel (bool isPlay){
		// Music stops when sound is off as well as when isPlay is false. The isPlaying check keeps
		// a running track from restarting.
		if (IsSound == 1 && isPlay) {
			if(!sourceBGL.isPlaying){
				sourceBGL.Play();
			}
		} else {
			sourceBGL.Stop ();
		}
	}

	public void GameFail (){
	}

	public void Gold (){
		if (IsSound == 1) {
			NGUITools.PlaySound (gold,  volume, picth);
		}
	}

	public void GameVictory (){
		if (IsSound == 1) {
			NGUITools.PlaySound (gameVictory,  volume, picth);
		}
	}

	public void BumpFail (){
		if (IsSound == 1) {
			NGUITools.PlaySound (bumpFail,  volume, picth);
		}
	}

	public void WolfFail (){
		if (IsSound == 1) {
			NGUITools.PlaySound (wolfFail,  volume, picth);
		}
	}


	public void GirlFail (){
		if (IsSound == 1) {
			NGUITools.PlaySound (girlFail,  volume, picth);
		}
	}

}
