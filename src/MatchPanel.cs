/*
 * Matchmaking panel with two views. startUp shows the "count" view with an elapsed-time clock and
 * the local team's heads. The C2C_MATCH_SUCCESS event then swaps in the "panel" view with all ten
 * fighters. m_Timer links the two: startUp sets the clock ticking and onMatched stops it.
 * StartListeners and RemoveListeners subscribe and unsubscribe onMatched in matching pairs.
 */
using System;
using System.Collections.Generic;
using Engine;
using UnityEngine;
using UnityEngine.UI;

public class MatchPanel : BasePanel
{
	private GameObject m_Panel;
	private GameObject m_CountPanel;

	private Button m_Close;

	private Text m_Count;
	private Text m_Time;

	/// <summary>
	/// Handle returned by GlobalTimer.AddTimer, kept so the clock can be cleared on restart or on a
	/// successful match.
	/// </summary>
	private int m_Timer;
	/// <summary>
	/// Ticks counted since startUp, shown on m_Count as minutes:seconds.
	/// </summary>
	private int m_CountNum;

	private static MatchPanel instance;

	private MatchPanel()
	{
		base_name = PanelConst.MATCH_PANEL;
	}

	public static MatchPanel Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new MatchPanel();
			}
			return instance;
		}
	}

	public override void InitPanel(RectTransform uiSprite)
	{
		base.InitPanel(uiSprite);
		m_Panel = uiSprite.transform.Find("panel").gameObject;

		m_CountPanel = uiSprite.transform.Find("count").gameObject;

		m_Close = m_CountPanel.transform.Find("btnClose").GetComponent<Button>();
		m_Count = m_CountPanel.transform.Find("count").GetComponent<Text>();
		m_Time = m_CountPanel.transform.Find("time").GetComponent<Text>();
		addClick();
	}

	

	private void addClick()
	{
		m_Close.onClick.AddListener(() =>
		{
            ClosePanel();
		});
	}

	/// <summary>
	/// The count view starts visible and the roster view hidden; onMatched reverses both.
	/// </summary>
	public override void startUp(object obj=null)
	{
		UtilsExtends.SetActiveExt(m_Panel, false);
		UtilsExtends.SetActiveExt(m_CountPanel, true);
		base.startUp(obj);

		m_Time.text = "00:40";
		// Clears any timer left from an earlier startUp before adding a new one, so two clocks
		// never advance the same counter.
		GlobalTimer.GetInstance().ClearTimer(m_Timer);
		m_Count.text = "00:00";
		m_CountNum = 0;
		m_Timer = GlobalTimer.GetInstance().AddTimer(1000, () =>
		{
		 	m_CountNum++;
		  	// Formats the tick count as minutes and seconds; for example, 75 ticks gives 75/60 = 1
		  	// and 75%60 = 15, shown as "01:15".
		  	m_Count.text = (m_CountNum / 60).ToString("00") + ":" + (m_CountNum % 60).ToString("00");
		});

		List<Proto_p_team_role_info> Lis = new List<Proto_p_team_role_info>();
		Lis = DataEntry.teamModel.TeamLis;

		// Slots role1 to role10 match teammates in order. Slots past the team size show the
		// "wenhao" object and hide the head.
		for (int i = 1; i <= 10; i++)
		{
			Transform neighbour = m_Panel.transform.Find("role" + i);
			if (i <= Lis.Count)
			{
				UtilsExtends.SetActiveExt(neighbour.Find("wenhao").gameObject, false);

				RawImage head = neighbour.Find("head").GetComponent<RawImage>();
				UtilsExtends.SetActiveExt(head.gameObject, true);
				SpriteManager.GetInstance().SetHeadRawImage(head, Lis[i - 1].photo_id.ToString());
			}
			else
			{
				UtilsExtends.SetActiveExt(neighbour.Find("wenhao").gameObject, true);
				UtilsExtends.SetActiveExt(neighbour.Find("head").gameObject, false);
			}
		}
	}

	/// <summary>
	/// Red is Force1 then Robot1, and blue is Force2 then Robot2. Each list needs at least five
	/// entries, because slots 1–5 read red[0..4] and slots 6–10 read blue[0..4].
	/// </summary>
	private void onMatched()
	{
		List <Proto_p_role_brief_info> red = new List<Proto_p_role_brief_info>();
		List<Proto_p_role_brief_info> blue = new List<Proto_p_role_brief_info>();
		red.Clear();
		blue.Clear();
		red.AddRange(DataEntry.matchModel.Force1);
		red.AddRange(DataEntry.matchModel.Robot1);
		blue.AddRange(DataEntry.matchModel.Force2);
		blue.AddRange(DataEntry.matchModel.Robot2);

		for (int i = 1; i <= 10; i++)
		{
			Transform neighbour = m_Panel.transform.Find("role" + i);
			if (i < 6)
			{
				UtilsExtends.SetActiveExt(neighbour.Find("wenhao").gameObject, false);
				RawImage head = neighbour.Find("head").GetComponent<RawImage>();
				UtilsExtends.SetActiveExt(head.gameObject, true);
				// A photo_id of 0 marks a robot entry, which gets a random preset head instead of
				// its own.
				if (red[i -1].photo_id == 0)
				{
					//机器人
					SpriteManager.GetInstance().SetHeadRawImage(head, headRandom());
				}
				else
				{
					//玩家
					SpriteManager.GetInstance().SetHeadRawImage(head, red[i - 1].photo_id.ToString());
				}

				
			}
			else
			{
				UtilsExtends.SetActiveExt(neighbour.Find("wenhao").gameObject, false);
				RawImage head = neighbour.Find("head").GetComponent<RawImage>();
				UtilsExtends.SetActiveExt(head.gameObject, true);
				// i - 6 maps slots 6 to 10 onto blue indices 0 to 4.
				if (blue[i - 6].photo_id == 0)
				{
					//机器人
					SpriteManager.GetInstance().SetHeadRawImage(head, headRandom());
				}
				else
				{
					//玩家
					SpriteManager.GetInstance().SetHeadRawImage(head, blue[i - 6].photo_id.ToString());
				}
			}
		}
		//匹配成功
		GlobalTimer.GetInstance().ClearTimer(m_Timer);	
		UtilsExtends.SetActiveExt(m_Panel, true);
		UtilsExtends.SetActiveExt(m_CountPanel, false);
	}

	public override void StartListeners()
	{
		base.StartListeners();
		GameDispatcher.AddEventListener(CSharpGameEvent.C2C_MATCH_SUCCESS, onMatched);
	}

	public override void RemoveListeners()
	{
		base.RemoveListeners();
		GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_MATCH_SUCCESS, onMatched);

	}

	/// <summary>
	/// Range with int arguments excludes its upper bound, so the result is "10001" through "10005".
	/// </summary>
	public string headRandom()
	{
		int v_photoId = UnityEngine.Random.Range(1, 6);//1,2,3,4,5 role1,role2,role3,role4,role5.
		return "1000" + v_photoId;
	}


}
