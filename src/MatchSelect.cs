/*
 * Match selection panel that caches the "panel" root and its "left" and "right" halves for the two
 * teams. showRole1 builds the red team from Force1 then Robot1 and looks up each filled slot under
 * m_Left. showRole2 does the same for the blue team from Force2 then Robot2 under m_Right. At most
 * five slots per side are visited.
 */
using System.Collections.Generic;
using Engine;
using UnityEngine;
using UnityEngine.UI;

public class MatchSelect : BasePanel
{
	//总的页
	GameObject m_Panel;

	//左右展示页
	Transform m_Left;
	Transform m_Right;

	Button m_Btn;

	private static MatchSelect instance;

	private MatchSelect()
	{
		base_name = PanelConst.MATCH_SELECT;
	}

	public static MatchSelect Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new MatchSelect();
			}
			return instance;
		}
	}

	public override void InitPanel(RectTransform uiSprite)
	{
		base.InitPanel(uiSprite);
		m_Panel = uiSprite.transform.Find("panel").gameObject;

		m_Left = m_Panel.transform.Find("left");
		m_Right = m_Panel.transform.Find("right");

	}

	public override void startUp(object obj=null)
	{
		base.startUp(obj);


	}

	private void showRole1()
	{
		List<Proto_p_role_brief_info> red = new List<Proto_p_role_brief_info>();
		red.Clear();
		red.AddRange(DataEntry.matchModel.Force1);
		red.AddRange(DataEntry.matchModel.Robot1);

		for (int i = 1; i <= 5; i++)
		{
			// Only slots up to the team's size are looked up; with three entries, role1 to role3
			// are found and role4 and role5 are skipped.
			if (red.Count >= i)
			{
				Transform neighbour = m_Left.Find("role" + i);
			}

		}
	}
	private void showRole2()
	{
		List<Proto_p_role_brief_info> blue = new List<Proto_p_role_brief_info>();
		blue.Clear();
		blue.AddRange(DataEntry.matchModel.Force2);
		blue.AddRange(DataEntry.matchModel.Robot2);

		for (int i = 1; i <= 5; i++)
		{
			if (blue.Count >= i)
			{
				Transform neighbour = m_Right.Find("role" + i);
			}	
		}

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
