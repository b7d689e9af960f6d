using UnityEngine;

public class DayController : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Obstacle: a bullet hit wastes the shot and resets the aim.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Bullet")
		{ 
			SingletonMono<LevelController>.instance.SetNumberBout();

			SingletonMono<SoundController>.instance.BumpFail();

			SingletonMono<PlayerController>.instance.ResetArrow();
		}
	}
}
