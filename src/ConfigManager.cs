/*
 * Loads the five config tables into static fields from assets under Config/. The fields are
 * static, so every ConfigManager shares them. Each table loads once, because a field already set
 * is skipped. A table that fails is left null, so a later Init retries only that one.
 */
using UnityEngine;
using GFramework;

public class ConfigManager : Singleton<ConfigManager>
{
	public static ConfigMap configMap;
	public static ConfigStage configStage;
	public static ConfigLevel configLevel;
	public static ConfigItem configItem;
	public static ConfigFruit configFruit;

    private void LoadDataConfig<TConfigTable>(ref TConfigTable configTable, params string[] dataPaths)
        where TConfigTable : IConfigDataTable, new()
    {
        // A load failure is logged and the table is dropped, so a later call loads it again.
        try
        {
            if (configTable == null)
            {
                configTable = new TConfigTable();
                // The begin and end calls bracket the loads, so several paths can fill one table.
                configTable.BeginLoadAppend();

                foreach (var dataPath in dataPaths)
                {
                    configTable.LoadFromAssetPath(dataPath);
                }

                configTable.EndLoadAppend();
            }
        }
        catch (System.Exception exception)
        {
            Debug.LogException(exception);
            configTable = default(TConfigTable);
        }
    }

	public void Init()
	{
		// Each table loads on its own, so one failure does not stop the others.
		LoadDataConfig(ref configMap, "Config/ConfigMap");
		LoadDataConfig(ref configLevel, "Config/ConfigLevel");
		LoadDataConfig(ref configStage, "Config/ConfigStage");
		LoadDataConfig(ref configFruit, "Config/ConfigFruit");
		LoadDataConfig(ref configItem, "Config/ConfigItem");
	}

	public void UnLoad()
	{

	}
}
