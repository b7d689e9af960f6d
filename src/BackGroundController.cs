/*
 * Keeps one background instance at a time for map IDs 1 to 4. Each is loaded from Resources as
 * Objects/BG_n and parented under this object. SetDisplayBG creates or swaps the instance, shows
 * it and starts its music when sound is on. SetMusic and SetDisableBG act on the current instance
 * through the BackGroundN component that matches currentIdMap, so that ID must always match the
 * prefab in bg.
 */
using UnityEngine;

public class BackGroundController : SingletonMono<BackGroundController> {

	GameObject bg;

	/// <summary>
	/// Stays -1 until the first SetDisplayBG, so no music case matches before then.
	/// </summary>
	int currentIdMap = -1;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void SetMusic(bool isplay)
	{
		// Calls made before any background exists are ignored.
		if (bg == null)
			return;

		if (isplay)
		{
			// IDs outside 1 to 4 match no case and leave the music as it is.
			switch (currentIdMap)
			{ 
			case 1 : bg.GetComponent<BackGround1>().backgroundMusic.Play();
				break;
			case 2 : bg.GetComponent<BackGround2>().backgroundMusic.Play();
				break;
			case 3 : bg.GetComponent<BackGround3>().backgroundMusic.Play();
				break;
			case 4 : bg.GetComponent<BackGround4>().backgroundMusic.Play();
				break;
			}
		}
		else
		{
			switch (currentIdMap)
			{ 
			case 1 : bg.GetComponent<BackGround1>().backgroundMusic.Stop();
				break;
			case 2 : bg.GetComponent<BackGround2>().backgroundMusic.Stop();
				break;
			case 3 : bg.GetComponent<BackGround3>().backgroundMusic.Stop();
				break;
			case 4 : bg.GetComponent<BackGround4>().backgroundMusic.Stop();
				break;
			}
			
		}
	}

	public void SetDisplayBG(int idmap)
	{
		// The first call creates the instance. A later call with the same ID reuses the existing
		// object, and a different ID replaces it.
		if (bg == null)
		{
			currentIdMap = idmap;

			switch (idmap)
			{
			case 1 : bg = Instantiate(Resources.Load(GameConfig.OBJECT_PATH + "BG_1", typeof(GameObject))) as GameObject; 
				break;
			case 2 : bg = Instantiate(Resources.Load(GameConfig.OBJECT_PATH + "BG_2", typeof(GameObject))) as GameObject; 
				break;
			case 3 : bg = Instantiate(Resources.Load(GameConfig.OBJECT_PATH + "BG_3", typeof(GameObject))) as GameObject; 
				break;
			case 4 : bg = Instantiate(Resources.Load(GameConfig.OBJECT_PATH + "BG_4", typeof(GameObject))) as GameObject; 
				break;
			}
		}
		else
		if (currentIdMap != idmap)
		{
			// The old background is destroyed at once, so it is gone before its replacement is
			// created.
			DestroyImmediate(bg);

			currentIdMap = idmap;
			switch (idmap)
			{
			case 1 : bg = Instantiate(Resources.Load(GameConfig.OBJECT_PATH + "BG_1", typeof(GameObject))) as GameObject; 
				break;
			case 2 : bg = Instantiate(Resources.Load(GameConfig.OBJECT_PATH + "BG_2", typeof(GameObject))) as GameObject; 
				break;
			case 3 : bg = Instantiate(Resources.Load(GameConfig.OBJECT_PATH + "BG_3", typeof(GameObject))) as GameObject; 
				break;
			case 4 : bg = Instantiate(Resources.Load(GameConfig.OBJECT_PATH + "BG_4", typeof(GameObject))) as GameObject; 
				break;
			}
		}
		
		// Reactivates the object because SetDisableBG deactivates it rather than destroying it.
		bg.SetActive (true);
		
		// Parent, scale and position are reset on every call, including when the same instance is
		// reused.
		switch (idmap)
		{
		case 1 : 
			bg.transform.parent = transform;
			bg.transform.localScale = Vector3.one;
			bg.transform.localPosition = Vector3.zero;
			
			// Music starts only when the sound setting equals 1.
			if (SingletonMono<SoundController>.instance.IsSound == 1)
			{
				bg.GetComponent<BackGround1>().backgroundMusic.Play();
			}
			break;
		case 2 : 
			bg.transform.parent = transform;
			bg.transform.localScale = Vector3.one;
			bg.transform.localPosition = Vector3.zero;
			
			if (SingletonMono<SoundController>.instance.IsSound == 1)
			{
				bg.GetComponent<BackGround2>().backgroundMusic.Play();
			}
			
			break;
		case 3 : 
			bg.transform.parent = transform;
			bg.transform.localScale = Vector3.one;
			bg.transform.localPosition = Vector3.zero;
			
			if (SingletonMono<SoundController>.instance.IsSound == 1)
			{
				bg.GetComponent<BackGround3>().backgroundMusic.Play();
			}
			
			bg.GetComponent<BackGround3>().SetDisplay();
			
			break;
		case 4 : 
			bg.transform.parent = transform;
			bg.transform.localScale = Vector3.one;
			bg.transform.localPosition = Vector3.zero;
			
			if (SingletonMono<SoundController>.instance.IsSound == 1)
			{
				bg.GetComponent<BackGround4>().backgroundMusic.Play();
			}
			
			break;
		}
	}

	/// <summary>
	/// Stops the music and hides the background without destroying it, so SetDisplayBG with the
	/// same ID can show it again. Requests for a map other than the current one are ignored.
	/// </summary>
	public void SetDisableBG(int idmap)
	{
		if (bg == null || currentIdMap != idmap)
		{
			return;
		}
		switch (idmap)
		{
		case 1 : bg.GetComponent<BackGround1>().backgroundMusic.Stop();
			break;
		case 2 : bg.GetComponent<BackGround2>().backgroundMusic.Stop();
			break;
		case 3 : bg.GetComponent<BackGround3>().backgroundMusic.Stop();
			break;
		case 4 : bg.GetComponent<BackGround4>().backgroundMusic.Stop();
			break;
		}

		bg.SetActive(false);

	}
}
