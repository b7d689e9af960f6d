/*
 * A gold bag that a bullet can hit once. The first hit by a bullet not yet marked isBump sets the
 * animator state to 1, marks the bullet so other targets ignore it, plays the gold sound and
 * resets the arrow. OnBump then removes the bag from the stage's fruit list, repositions the
 * stage, adds its numberGold to the level total, refreshes the counters and destroys the bag.
 */
using UnityEngine;

public class BagGoldController : MonoBehaviour 
{
	bool isOnTrigger;

	public Animator anim;

	public ConfigFruitItem configFruitItem;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void SetDisplay(ConfigFruitItem configFruitItem_)
	{
		configFruitItem = configFruitItem_;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// isOnTrigger blocks repeat hits until OnBump clears it.
		if (!isOnTrigger)
		{
			if (anim != null)
			{
				// Hits are ignored while no Animator is assigned, as are non-bullet colliders and
				// bullets that already hit something.
				if (other.tag != "Bullet" || other.gameObject.GetComponent<Bullet>().isBump)
				{
					return;
				}
				anim.SetInteger("state", 1);
		
				isOnTrigger = true;
			
				other.gameObject.GetComponent<Bullet>().isBump = true;

				
				SingletonMono<SoundController>.instance.Gold();

				SingletonMono<PlayerController>.instance.ResetArrow();
			}
		}
	}

	public void OnBump()
	{
		// The list entry is matched by transform, so this bag must be in lsFruit for the stage to
		// forget it before SetPostion runs.
		for (int i = 0; i < SingletonMono<LevelController>.instance.stageController.lsFruit.Count; i++)
		{ 
			if (transform == SingletonMono<LevelController>.instance.stageController.lsFruit[i].trans)
			{ 
				SingletonMono<LevelController>.instance.stageController.lsFruit.RemoveAt(i);
			}
		}

		SingletonMono<LevelController>.instance.stageController.SetPostion();
		
		// Reads the configFruitItem given to SetDisplay or set on the component, so one of these
		// must happen before OnBump.
		SingletonMono<LevelController>.instance.numberGold += configFruitItem.numberGold;

		isOnTrigger = false;

		SingletonMono<LevelController>.instance.SetNumberFruitGold();

		SingletonMono<LevelController>.instance.SetNumberBout ();

		Destroy(gameObject);
	}
}
