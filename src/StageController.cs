/*
 * Builds and lays out one stage. SetDisplay destroys the previous stage's objects, reads the stage
 * config, sets the wolf's behaviour, tells LevelController how many items the stage holds, then
 * spawns one prefab per item under pivotFruit and stacks them. SetPostion restacks the remaining
 * items so the stack closes up as items go. SetPivotFruit must be called before SetDisplay,
 * because spawned items are parented to that transform.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One stacked item: its root transform and half its height, which is used as the stacking step.
/// </summary>
public class FruitData
{
	public Transform trans;
	public float size;

}
public class StageController : MonoBehaviour
{
	public int stageID;
	public List<FruitData> lsFruit = new List<FruitData> ();
	ConfigStageItem configStageItem;

	float currentOffset;
	Transform pivotFruit;

	void Start ()
	{	
	}

	public void SetPivotFruit (Transform pivotFruit_)
	{
		pivotFruit = pivotFruit_;
	}

	void Update ()
	{
		
	}

	public void SetPostion ()
	{	
		// Walks backwards so that removing an entry doesn't skip the next one. Unity's null check
		// also matches objects that have been destroyed.
		for (int i = lsFruit.Count - 1; i >= 0; i--) {
			if (lsFruit [i].trans == null) {
				lsFruit.Remove (lsFruit [i]);
			}
		}

		// Stacks upward from 0: each item sits at offset + size, then the offset grows by 2 ×
		// size. For a Bi (0.4) followed by a Ca (0.25), the first sits at y 0.4 and the second at
		// 0.8 + 0.25 = 1.05, and the next offset is 1.3.
		currentOffset = 0f;
		for (int i = 0; i < lsFruit.Count; i++) {
			if (lsFruit [i].trans) {
				lsFruit [i].trans.localPosition = new Vector3 (0, currentOffset + lsFruit [i].size, 0);
				currentOffset += lsFruit [i].size * 2;
			}
		}
	}

	public void SetDisplay (int stageID_)
	{
		currentOffset = 0f;
		stageID = stageID_;

		for (int i = 0; i < lsFruit.Count; i++) {
			if (lsFruit [i].trans != null) {
				Destroy (lsFruit [i].trans.gameObject);
			}
		}
		lsFruit.Clear ();
		configStageItem = ConfigManager.configStage.GetStageByID (stageID);
		bool isWolfMove;
		// Each config flag counts as on only when it is exactly 1.
		if (configStageItem.wolfMove == 1) {
			isWolfMove = true;
		} else {
			isWolfMove = false;
		}
		bool isWolfJump;
		if (configStageItem.wolfJump == 1) {
			isWolfJump = true;
		} else {
			isWolfJump = false;
		}
		bool isWolfThrow;
		if (configStageItem.wolfThrow == 1) {
			isWolfThrow = true;
		} else {
			isWolfThrow = false;
		}

		SingletonMono<WolfController>.instance.SetPivot();
		SingletonMono<WolfController>.instance.SetAnimation (isWolfMove,isWolfJump,isWolfThrow);
		// Counts every ID in the stage, including types the switch below does not spawn.
		SingletonMono<LevelController>.instance.numberFruit = configStageItem.listFruitID ().Count;


		for (int i = 0; i < configStageItem.listFruitID().Count; i++) {
			ConfigFruitItem item = ConfigManager.configFruit.GetFruitByID (configStageItem.listFruitID () [i]);
			switch (item.typeFrefab) {
			case 1:
				GameObject fruit = (GameObject)Instantiate (Resources.Load ("Objects/Fruit_Bi", typeof(GameObject)));
				fruit.GetComponentInChildren<TomatoController> ().SetDisplay (item);
				fruit.transform.parent = pivotFruit;
				FruitData fruitData1 = new FruitData ();
				fruitData1.trans = fruit.transform;
				fruitData1.size = 0.4f;
				lsFruit.Add (fruitData1);
				// Names the object by its one-based place in the list at spawn time.
				fruit.name = lsFruit.Count.ToString ();
				break;
			case 2:
				GameObject fruit2 = (GameObject)Instantiate (Resources.Load ("Objects/Fruit_Ca", typeof(GameObject)));
				fruit2.GetComponentInChildren<TomatoController> ().SetDisplay (item);
				fruit2.transform.parent = pivotFruit;
				FruitData fruitData2 = new FruitData ();
				fruitData2.trans = fruit2.transform;
				fruitData2.size = 0.25f;
				lsFruit.Add (fruitData2);
				fruit2.name = lsFruit.Count.ToString ();
				break;
			case 3:
				GameObject fruit3 = (GameObject)Instantiate (Resources.Load ("Objects/Fruit_Tomato", typeof(GameObject)));
				fruit3.GetComponentInChildren<TomatoController> ().SetDisplay (item);
				fruit3.transform.parent = pivotFruit;		
				FruitData fruitData3 = new FruitData ();
				fruitData3.trans = fruit3.transform;
				fruitData3.size = 0.18f;
				lsFruit.Add (fruitData3);
				fruit3.name = lsFruit.Count.ToString ();
				break;

			case 4:
				GameObject fruit4 = (GameObject)Instantiate (Resources.Load ("Objects/BagGold", typeof(GameObject)));
				fruit4.GetComponent<BagGoldController> ().SetDisplay (item);
				fruit4.transform.parent = pivotFruit;
				FruitData fruitData4 = new FruitData ();
				fruitData4.trans = fruit4.transform;
				fruitData4.size = 0.32f;
				lsFruit.Add (fruitData4);
				fruit4.name = lsFruit.Count.ToString ();
				break;
			default :
				break;
			}
		}

		SetPostion ();
	}
}
