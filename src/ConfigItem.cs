/*
 * Reads tab-separated item rows, skipping the header and lines starting with //, and indexes them
 * by itemID for GetItemtByID.
 */
using System;
using UnityEngine;
using FileHelpers;
using GFramework;

[DelimitedRecord("\t"), IgnoreCommentedLines("//"), IgnoreFirst(1)]
public class ConfigItemItem
{
	public int itemID;
	public string name;
	public int type;
	
	public ConfigItemItem(){}
}

public class ConfigItem : GConfigDataTable<ConfigItemItem>
{
    public ConfigItem() : base("ConfigItem") { }
    
    protected override void OnDataLoaded()
    {
        RebuildIndexField<Int32>("itemID");
    }
    
    public ConfigItemItem GetItemtByID(Int32 itemID)
    {
        return FindRecordByIndex<Int32>("itemID", itemID);
    }
}
