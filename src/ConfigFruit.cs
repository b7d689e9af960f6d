/*
 * Reads tab-separated fruit rows, skipping the header line and lines starting with //. After
 * loading, it indexes them by fruitID so GetFruitByID can find a row.
 */
using System;
using UnityEngine;
using FileHelpers;
using GFramework;

[DelimitedRecord("\t"), IgnoreCommentedLines("//"), IgnoreFirst(1)]
public class ConfigFruitItem
{
	public int fruitID;
	/// <summary>
	/// 1 Fruit_Bi, 2 Fruit_Ca, 3 Fruit_Tomato, 4 BagGold.
	/// </summary>
	public int typeFrefab;
	/// <summary>
	/// 1 plain, 2 ice, 3 armour, 4 armour over ice.
	/// </summary>
	public int startState;
	/// <summary>
	/// Gold a bag adds to the level total when it is collected.
	/// </summary>
	public int numberGold;

	public ConfigFruitItem(){}
}

public class ConfigFruit : GConfigDataTable<ConfigFruitItem>
{
    public ConfigFruit() : base("ConfigFruit") { }
    
    protected override void OnDataLoaded()
    {
        // The index must be rebuilt after each load, or GetFruitByID cannot find the new rows.
        RebuildIndexField<Int32>("fruitID");
    }
    
    public ConfigFruitItem GetFruitByID(Int32 fruitID)
    {
        return FindRecordByIndex<Int32>("fruitID", fruitID);
    }
}
