/*
 * Controls one hittable fruit on a stage. SetDisplay picks its starting state from config, and a
 * bullet hit plays a hit animation. One of three callbacks then either removes the fruit and
 * reports it to LevelController, or moves it to another state: OnBumpMN sends a startState 4 fruit
 * to the ice state and any other to plain idle, and OnBumpIce sends it to plain idle. isOnTrigger
 * ignores further hits between a hit and its callback.
 */
using UnityEngine;

public class TomatoController : MonoBehaviour
{
	bool isOnTrigger;
	public Animator anim;
	public SpriteRenderer parrent;
	public ConfigFruitItem configFruitItem;
	int stateIdle;
	bool isFour;
	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}

	public void SetDisplay (ConfigFruitItem configFruitItem_)
	{
		configFruitItem = configFruitItem_;
		switch (configFruitItem.startState) {
		case 1:
			SetIdle ();
			break;
		case 2:
			SetIceIdle ();
			break;
		case 3:
			SetMNIdle ();
			break;
		case 4:
			SetMNIdle2 ();
			isFour = true;
			break;
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{	

		// A bullet that already hit something (isBump) is ignored, so one shot counts for one
		// fruit. stateIdle picks the hit animation: 0 gives 1, 1 gives 3, and both 2 and 3 give 5.
		if (!isOnTrigger && anim != null) {
			if (other.tag != "Bullet" || other.gameObject.GetComponent<Bullet> ().isBump) {
				return;
			}
			if (stateIdle == 0) {
				anim.SetInteger ("state", 1);
			} else if (stateIdle == 1) {
				anim.SetInteger ("state", 3);      
			} else if (stateIdle == 2) {
				anim.SetInteger ("state", 5);  
			} else if (stateIdle == 3) {	
				anim.SetInteger ("state", 5);         
			}
			other.gameObject.GetComponent<Bullet> ().isBump = true;
			SingletonMono<SoundController>.instance.Bump ();
			SingletonMono<PlayerController>.instance.ResetArrow ();
			isOnTrigger = true;
		}
	}

	public void OnBump ()
	{	
		// The list entry is removed here because Destroy is deferred to the end of the frame, so
		// SetPostion's null sweep would still see this fruit when ResetArrow restacks below.
		for (int i = 0; i < SingletonMono<LevelController>.instance.stageController.lsFruit.Count; i++) {
			if (transform.parent == SingletonMono<LevelController>.instance.stageController.lsFruit [i].trans) {
				SingletonMono<LevelController>.instance.stageController.lsFruit.RemoveAt (i);
			}
		}
		switch (configFruitItem.typeFrefab) {
		case 1:
			SingletonMono<LevelController>.instance.numberBi++;
			break;
		case 2:
			SingletonMono<LevelController>.instance.numberCa++;
			break;
		case 3:
			SingletonMono<LevelController>.instance.numberCachua++;
			break;
		default :
			break;
		}
		Destroy (transform.parent.gameObject);
		Destroy (gameObject);
		// The fruit count runs before the shot count, so the stage and victory checks happen
		// before the shot limit is tested.
		SingletonMono<LevelController>.instance.SetNumberFruit ();
		SingletonMono<LevelController>.instance.SetNumberBout ();
		SingletonMono<PlayerController>.instance.ResetArrow ();
		isOnTrigger = false;
	}

	public void OnBumpIce ()
	{
		SetIdle ();
		isOnTrigger = false;
		SingletonMono<PlayerController>.instance.ResetArrow ();
		SingletonMono<LevelController>.instance.SetNumberBout ();
	}

	public void OnBumpMN ()
	{
		if (isFour) {
			SetIceIdle ();
			isFour = false;
		} else {
			SetIdle ();
		}
		isOnTrigger = false;
		SingletonMono<PlayerController>.instance.ResetArrow ();
		SingletonMono<LevelController>.instance.SetNumberBout ();

	}

	void SetIceIdle ()
	{
		stateIdle = 1;
		anim.SetInteger ("state", 2);
		parrent.enabled = true;
	}

	void SetIdle ()
	{
		stateIdle = 0;
		anim.SetInteger ("state", 0);
		parrent.enabled = false;
	}

	void SetMNIdle ()
	{
		stateIdle = 2;
		anim.SetInteger ("state", 4);
		parrent.enabled = true;
	}

	void SetMNIdle2 ()
	{
		stateIdle = 3;
		anim.SetInteger ("state", 4);
		parrent.enabled = true;
	}
}
