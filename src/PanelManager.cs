/*
 * Lazily created singleton whose CloseAllPanels broadcasts C2C_CLOSE_PANEL through GameDispatcher
 * instead of closing panels itself.
 */
using Engine;
using UnityEngine;
using UnityEngine.UI;

public class PanelManager
{
	private static PanelManager instance;

	public PanelManager()
	{
	}

	public static PanelManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new PanelManager();
			}
			return instance;
		}
	}

	public void CloseAllPanels()
	{
		GameDispatcher.Dispatch(CSharpGameEvent.C2C_CLOSE_PANEL);
	}

	public void RegistPanel(string name, BasePanel panel)
	{
	}
}
