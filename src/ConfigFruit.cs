using System;
using UnityEngine;
using FileHelpers;
using GFramework;

public class ConfigFruit : GConfigDataTable<ConfigFruitItem>
{
    public ConfigFruit() : base("ConfigFruit") { }
    
    protected override void OnDataLoaded()
    {
        // Lookups by fruitID depend on this index, so it is rebuilt after every load.
        RebuildIndexField<Int32>("fruitID");
    }
    
    public ConfigFruitItem GetFruitByID(Int32 fruitID)
    {
        var data = FindRecordByIndex<Int32>("fruitID", fruitID);

        return data;
    }
}
