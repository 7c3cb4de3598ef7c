/*
 * Loading-screen panel for matchmaking, created lazily as a single shared instance named by
 * PanelConst.MATCH_LOADING. Its initialisation, startup and listener overrides only pass through
 * to BasePanel.
 */
using Engine;
using UnityEngine;
using UnityEngine.UI;

public class MatchLoading : BasePanel
{

	private static MatchLoading instance;
	private MatchLoading()
	{
		base_name = PanelConst.MATCH_LOADING;
	}

	/// <summary>
	/// Creates the panel on first access and returns that same object afterwards, since the private
	/// constructor blocks other construction.
	/// </summary>
	public static MatchLoading Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new MatchLoading();
			}
			return instance;
		}
	}

	public override void InitPanel(RectTransform uiSprite)
	{
		base.InitPanel(uiSprite);

	}

	public override void startUp(object obj=null)
	{
		base.startUp(obj);
	}

	public override void StartListeners()
	{
		base.StartListeners();
	}

	public override void RemoveListeners()
	{
		base.RemoveListeners();
	}
}
