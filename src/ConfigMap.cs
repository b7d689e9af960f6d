/*
 * Reads tab-separated map rows, skipping the header and lines starting with //, and indexes them
 * by mapID. listLevelID turns the row's level text into numbers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FileHelpers;
using GFramework;

[DelimitedRecord("\t"), IgnoreCommentedLines("//"), IgnoreFirst(1)]
public class ConfigMapItem
{
	public int mapID;
	public string name;
	
	string levelID;
	/// <summary>
	/// Splits on ";" and drops empty parts, so "1;2;" gives 1, 2. Empty text gives null, and a
	/// non-numeric part throws FormatException.
	/// </summary>
	public List<int> listLevelID()
	{
		List<int> listID = null;
		if (levelID.Length > 0)
		{
			listID = new List<int> ();
			
			string [] arrays = { ";" };
			string[] idLevel = levelID.Split (arrays, StringSplitOptions.RemoveEmptyEntries);
			if (idLevel.Length > 0)
			{
				for (int i = 0; i < idLevel.Length; i++)
				{
					listID.Add(int.Parse(idLevel[i]));
				}
			}
		}
		return listID;
	}
}

public class ConfigMap : GConfigDataTable<ConfigMapItem>
{
    public ConfigMap() : base("ConfigMap") { }
    
    protected override void OnDataLoaded()
    {
        RebuildIndexField<Int32>("mapID");
    }
    
    public ConfigMapItem GetMapByID(Int32 mapID)
    {
        return FindRecordByIndex<Int32>("mapID", mapID);
    }
}
