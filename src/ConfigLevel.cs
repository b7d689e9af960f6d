/*
 * Reads tab-separated level rows, skipping the header and lines starting with //, and indexes them
 * by levelID. listStageID turns the row's stage text into numbers.
 */
using System;
using System.Collections.Generic;
using FileHelpers;
using GFramework;

[DelimitedRecord("\t"), IgnoreCommentedLines("//"), IgnoreFirst(1)]
public class ConfigLevelItem
{
	public int levelID;
	public int time;
	public int numberBout;
	
	string stageID;

	/// <summary>
	/// Splits on ";" and drops empty parts, so "3;5;;7" gives 3, 5, 7. Empty text gives null, not
	/// an empty list, and a non-numeric part throws FormatException.
	/// </summary>
	public List<int> listStageID()
	{
		List<int> listID = null;
		if (stageID.Length > 0)
		{
			listID = new List<int> ();

			string [] arrays = { ";" };
			string[] idStage = stageID.Split (arrays, StringSplitOptions.RemoveEmptyEntries);
			if (idStage.Length > 0)
			{
				for (int i = 0; i < idStage.Length; i++)
				{
					listID.Add(int.Parse(idStage[i]));
				}
			}
		}
		return listID;
	}
}
public class ConfigLevel : GConfigDataTable<ConfigLevelItem>
{
    public ConfigLevel() : base("ConfigLevel") { }
    
    protected override void OnDataLoaded()
    {
        RebuildIndexField<Int32>("levelID");
    }
    
    public ConfigLevelItem GetLevelByID(Int32 levelID)
    {
        return FindRecordByIndex<Int32>("levelID", levelID);
    }
}
