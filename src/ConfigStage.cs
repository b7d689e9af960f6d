/*
 * Reads tab-separated stage rows, skipping the header and lines starting with //, and indexes them
 * by stageID. listFruitID turns the row's fruit text into IDs for ConfigFruit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FileHelpers;
using GFramework;

[DelimitedRecord("\t"), IgnoreCommentedLines("//"), IgnoreFirst(1)]
public class ConfigStageItem
{
	public int stageID;
	public int wolfMove;
	public int wolfJump;
	public int wolfThrow;
	public int fruitRotate;
	
	string fruitID;
	/// <summary>
	/// Splits on ";" and drops empty parts, so "4;9" gives 4, 9. Empty text gives null rather than
	/// an empty list, and a non-numeric part throws FormatException.
	/// </summary>
	public List<int> listFruitID()
	{
		List<int> listID = null;
		if (fruitID.Length > 0)
		{
			listID = new List<int> ();
			
			string [] arrays = { ";" };
			string[] id = fruitID.Split (arrays, StringSplitOptions.RemoveEmptyEntries);
			if (id.Length > 0)
			{
				for (int i = 0; i < id.Length; i++)
				{
					listID.Add(int.Parse(id[i]));
				}
			}
		}
		return listID;
	}
	
	public int level;
	
	public ConfigStageItem(){}
}

public class ConfigStage : GConfigDataTable<ConfigStageItem>
{
    public ConfigStage() : base("ConfigStage") { }
    
    protected override void OnDataLoaded()
    {
        RebuildIndexField<Int32>("stageID");
    }
    
    public ConfigStageItem GetStageByID(Int32 stageID)
    {
        return FindRecordByIndex<Int32>("stageID", stageID);
    }
}
