using UnityEngine;

public class FruitItem : MonoBehaviour
{
	public ConfigFruitItem fruitItem;

	public FruitItemController fruitItemController;
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	public void SetDisplay(ConfigFruitItem fruitItem_)
	{
		fruitItem = fruitItem_;
	}
}
