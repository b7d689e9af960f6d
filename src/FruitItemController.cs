using UnityEngine;

public class FruitItemController : SingletonMono<FruitItemController>
{
	public int currentLevelID;

	public int currentStageID;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void SetFruitForStage(int stageID)
	{
		
	}
}
