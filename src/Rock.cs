/*
 * Throws a rock along a lob. Fire moves the object in a straight line to a point held by
 * PlayerController while the child core rises and falls, then an iTween callback resets both and
 * tells WolfController the throw is over. Throws toward target cost the player shots through
 * LevelController.SetNumberBoutWolf; throws toward targetFail cost nothing.
 */
using UnityEngine;

public class Rock : MonoBehaviour {
	public GameObject core;
	/// <summary>
	/// Position at the moment of the last Fire, restored by both clean-up methods.
	/// </summary>
	Vector3 ogrinPos;
	public float lobHeight = 3f;
	public float lobTime = 1f;
	// Use this for initialization
	void Start () {
	
	}
	void CleanUp(){
		core.transform.localPosition = Vector3.zero;
		core.transform.localRotation = Quaternion.identity;
		gameObject.transform.localPosition = ogrinPos;
		gameObject.transform.localRotation = Quaternion.identity;
		SingletonMono<MainUI>.instance.boxcolliderBG.enabled = true;
		SingletonMono<WolfController>.instance.ResetThrow();
	}
	void CleanUpTarget(){
		core.transform.localPosition = Vector3.zero;
		core.transform.localRotation = Quaternion.identity;
		gameObject.transform.localPosition = ogrinPos;
		gameObject.transform.localRotation = Quaternion.identity;
		SingletonMono<LevelController>.instance.SetNumberBoutWolf();
		SingletonMono<SoundController>.instance.GirlFail();
		SingletonMono<MainUI>.instance.boxcolliderBG.enabled = true;
		SingletonMono<WolfController>.instance.ResetThrow();
	}
	// Update is called once per frame
	void Update () {
	
	}

	public void Fire(){
		ogrinPos = transform.localPosition;
		// Random.Range with ints excludes the upper bound, so number is 1 or 2 with equal odds,
		// and 1 is a hit.
		int number = Random.Range(1,3);
		if(number <2){
		// The core climbs lobHeight in the first half of lobTime and drops back in the second
		// half, which puts an arc over the straight move.
		iTween.MoveBy(core, iTween.Hash("y", lobHeight, "time", lobTime/2, "easeType", iTween.EaseType.easeOutQuad));
		iTween.MoveBy(core, iTween.Hash("y", -lobHeight, "time", lobTime/2, "delay", lobTime/2, "easeType", iTween.EaseType.easeInCubic));
		iTween.MoveTo(gameObject, iTween.Hash("position",SingletonMono<PlayerController>.instance.target.position, "time",lobTime,"easeType",iTween.EaseType.linear,"onComplete", "CleanUpTarget"));
		}else{
			iTween.MoveBy(core, iTween.Hash("y", lobHeight, "time", lobTime/2, "easeType", iTween.EaseType.easeOutQuad));
			iTween.MoveBy(core, iTween.Hash("y", -lobHeight, "time", lobTime/2, "delay", lobTime/2, "easeType", iTween.EaseType.easeInCubic));
			iTween.MoveTo(gameObject, iTween.Hash("position",SingletonMono<PlayerController>.instance.targetFail.position, "time",lobTime,"easeType",iTween.EaseType.linear,"onComplete", "CleanUp"));
		}
		SingletonMono<MainUI>.instance.boxcolliderBG.enabled = false;
	}
}
