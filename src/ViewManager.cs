using UnityEngine;

public enum ViewIndex
{
	EmptyView,
	MapView,
	VictoryView,
	GameOverView,
	PauseView
}

/// <summary>
/// Shows one view at a time, loaded from Resources at GameConfig.GUI_PREFAB_BASE_PATH + its name.
/// </summary>
public static class ViewManager
{
	public static ViewIndex currentView;
	static GameObject view;

	public static void SwitchView (ViewIndex index)
	{
		Object.Destroy (view);
		currentView = index;
		view = Object.Instantiate (Resources.Load (GameConfig.GUI_PREFAB_BASE_PATH + index.ToString (), typeof(GameObject))) as GameObject;
	}
}
