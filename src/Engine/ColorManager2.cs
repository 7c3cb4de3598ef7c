/*
 * Provides UI color helpers and a shared progress bar. ColorManager fills fixed lookup tables in
 * its constructor that map item quality types, chat text kinds and numbered string colors to Unity
 * Colors or "#RRGGBB" strings. It also wraps text in rich-text color tags, either directly or by
 * expanding #L and #R markers. CommonProgressBar is static: Init caches its Slider and title and
 * hooks into GlobalTimer's update event. ShowProgressBar then installs a closure that moves the
 * slider on each tick, and that closure or Break removes it and hides the bar.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Engine { 
using System.Collections.Generic;
using System.Text;


	public class ColorManager
	{

		Dictionary<int,Color> m_dicMoneyColor = null;						//钻石、礼异券、道具颜色(物品字体颜色)
		Dictionary<int,string> m_dicMoneyColorOutString = null;		//钻石、礼异券、道具颜色字符串(物品字体颜色)
		Dictionary<WordColorOutColor,Color> m_dicWordColorOutColor = null;	//字体ColorOutlieColor颜色
		Dictionary<WordColorOutString,string> m_dicWordColorOutString = null;	//字体ColorOutlieString颜色
		/// <summary>
		/// Keyed by STR_COLOR_TYPE cast to int. GetColorString(string) looks up every number from 0
		/// to Count-1 in this table.
		/// </summary>
		Dictionary<int, string> m_dicStrColor = null;

		/// <summary>
		/// Backing field for Instance. The constructor is public, so other instances with their own
		/// tables can still be made.
		/// </summary>
		static ColorManager instance;

		/// <summary>
		/// 颜色类构造函数
		/// </summary>
		public ColorManager()
		{
			initMoneyColor();

			initWordColor();

			initStrColor();
		}

		public static ColorManager Instance 
		{
			get{ 
                // Built on first read; the constructor fills every table before the instance is
                // stored.
                if (instance == null)
				{
					instance = new ColorManager();
				}

				return instance;
			}
		}

		public static ColorManager GetInstance()
		{
			return Instance;
		}

		/// <summary>
		/// 初始化钻石、礼异券、道具颜色。
		/// </summary>
		void initMoneyColor()
		{
			// Each of the fifteen quality types listed here gets an entry in both money tables.
			// GetMoneyColorOutString uses the dictionary indexer, so any other key throws
			// KeyNotFoundException.
			m_dicMoneyColor = new Dictionary<int,Color>();
			m_dicMoneyColor[(int)PRODUCE_QUALITY_TYPE.PQT_WHITE] = new Color (0f, 1f, 1f);
			m_dicMoneyColor[(int)PRODUCE_QUALITY_TYPE.PQT_WHITE_AND_GREEN_1] = new Color (0f, 1f, 1f);
			m_dicMoneyColor[(int)PRODUCE_QUALITY_TYPE.PQT_GREEN] = new Color (1f, 1f, 0f);
			m_dicMoneyColor[(int)PRODUCE_QUALITY_TYPE.PQT_GREEN_AND_BLUE_1] = new Color (0f, 1f, 1f);
			m_dicMoneyColor[(int)PRODUCE_QUALITY_TYPE.PQT_GREEN_AND_BLUE_2] = new Color (0f, 1f, 1f);
			m_dicMoneyColor[(int)PRODUCE_QUALITY_TYPE.PQT_GREEN_AND_BLUE_3] = new Color (0f, 1f, 1f);
			m_dicMoneyColor[(int)PRODUCE_QUALITY_TYPE.PQT_BLUE] = new Color (0f, 1f, 1f);
			m_dicMoneyColor[(int)PRODUCE_QUALITY_TYPE.PQT_BLUE_AND_PURPLE_1] = new Color (0f, 1f, 1f);
			m_dicMoneyColor[(int)PRODUCE_QUALITY_TYPE.PQT_BLUE_AND_PURPLE_2] = new Color (0f, 1f, 1f);
			m_dicMoneyColor[(int)PRODUCE_QUALITY_TYPE.PQT_BLUE_AND_PURPLE_3] = new Color (0f, 1f, 1f);
			m_dicMoneyColor[(int)PRODUCE_QUALITY_TYPE.PQT_PURPLE] = new Color (0f, 1f, 1f);
			m_dicMoneyColor[(int)PRODUCE_QUALITY_TYPE.PQT_PURPLE_AND_YELLOW_1] = new Color (0f, 1f, 1f);
			m_dicMoneyColor[(int)PRODUCE_QUALITY_TYPE.PQT_PURPLE_AND_YELLOW_2] = new Color (0f, 1f, 1f);
			m_dicMoneyColor[(int)PRODUCE_QUALITY_TYPE.PQT_PURPLE_AND_YELLOW_3] = new Color (0f, 1f, 1f);
			m_dicMoneyColor[(int)PRODUCE_QUALITY_TYPE.PQT_YELLOW] = new Color (0f, 1f, 1f);

			// Kept in step with m_dicMoneyColor entry by entry; editing one table without the
			// other makes the Color and markup forms of a quality differ.
			m_dicMoneyColorOutString = new Dictionary<int,string>();
			m_dicMoneyColorOutString[(int)PRODUCE_QUALITY_TYPE.PQT_WHITE] = "#00FFFF";
			m_dicMoneyColorOutString[(int)PRODUCE_QUALITY_TYPE.PQT_WHITE_AND_GREEN_1] = "#00FFFF";
			m_dicMoneyColorOutString[(int)PRODUCE_QUALITY_TYPE.PQT_GREEN] = "#FFFF00";
			m_dicMoneyColorOutString[(int)PRODUCE_QUALITY_TYPE.PQT_GREEN_AND_BLUE_1] = "#00FFFF";
			m_dicMoneyColorOutString[(int)PRODUCE_QUALITY_TYPE.PQT_GREEN_AND_BLUE_2] = "#00FFFF";
			m_dicMoneyColorOutString[(int)PRODUCE_QUALITY_TYPE.PQT_GREEN_AND_BLUE_3] = "#00FFFF";
			m_dicMoneyColorOutString[(int)PRODUCE_QUALITY_TYPE.PQT_BLUE] = "#00FFFF";
			m_dicMoneyColorOutString[(int)PRODUCE_QUALITY_TYPE.PQT_BLUE_AND_PURPLE_1] = "#00FFFF";
			m_dicMoneyColorOutString[(int)PRODUCE_QUALITY_TYPE.PQT_BLUE_AND_PURPLE_2] = "#00FFFF";
			m_dicMoneyColorOutString[(int)PRODUCE_QUALITY_TYPE.PQT_BLUE_AND_PURPLE_3] = "#00FFFF";
			m_dicMoneyColorOutString[(int)PRODUCE_QUALITY_TYPE.PQT_PURPLE] = "#00FFFF";
			m_dicMoneyColorOutString[(int)PRODUCE_QUALITY_TYPE.PQT_PURPLE_AND_YELLOW_1] = "#00FFFF";
			m_dicMoneyColorOutString[(int)PRODUCE_QUALITY_TYPE.PQT_PURPLE_AND_YELLOW_2] = "#00FFFF";
			m_dicMoneyColorOutString[(int)PRODUCE_QUALITY_TYPE.PQT_PURPLE_AND_YELLOW_3] = "#00FFFF";
			m_dicMoneyColorOutString[(int)PRODUCE_QUALITY_TYPE.PQT_YELLOW] = "#00FFFF";
		}

		/// <summary>
		/// 初始化文字颜色
		/// </summary>
		void initWordColor()
		{
			m_dicWordColorOutColor = new Dictionary<WordColorOutColor, Color>();
			// Keyed by WordColorOutColor, while the string table further down uses the separate
			// WordColorOutString enum. Both must be updated together for a text kind to look the
			// same in Color and in markup form.
			m_dicWordColorOutColor[WordColorOutColor.WORLD_CONTENT] = ColorUtil.HexToColor (0xE46D0AFF);
			m_dicWordColorOutColor[WordColorOutColor.TEAM_CONTENT] = ColorUtil.HexToColor (0x00FFFFFF);
			m_dicWordColorOutColor[WordColorOutColor.GUILD_CONTENT] = ColorUtil.HexToColor (0x00FF00FF);
			m_dicWordColorOutColor[WordColorOutColor.MY_TEAM_CONTENT] = ColorUtil.HexToColor (0x00FFFFFF);
			m_dicWordColorOutColor[WordColorOutColor.SYSTEM_CONTENT] = ColorUtil.HexToColor (0x00FF00FF);
			m_dicWordColorOutColor[WordColorOutColor.HYPER_LINK] = new Color(1f,1f,1f);
			m_dicWordColorOutColor[WordColorOutColor.CHAT_EDIT] = new Color(1f,1f,1f);
			m_dicWordColorOutColor[WordColorOutColor.COMMON_WORD] = new Color(1f,1f,1f);
			m_dicWordColorOutColor[WordColorOutColor.SYS_BROADCAST] = new Color(0.894f,0.427f,0.039f);
			m_dicWordColorOutColor[WordColorOutColor.INVITE_INFO] = new Color(1f,1f,0f);
			m_dicWordColorOutColor[WordColorOutColor.GUILD_NAME] = new Color(0f,1f,0f);
			m_dicWordColorOutColor[WordColorOutColor.NPC_NAME] = new Color(1f,0f,0f);
			m_dicWordColorOutColor[WordColorOutColor.ITEM_DESC] = new Color(0.72f,0.89f,1f);
			m_dicWordColorOutColor[WordColorOutColor.CHAT_PLAYER_NAME] = new Color(1f, 1f, 0f);
			m_dicWordColorOutString = new Dictionary<WordColorOutString, string>();
			m_dicWordColorOutString[WordColorOutString.WOROLD_CONTENT] = "#E46D0A";
			m_dicWordColorOutString[WordColorOutString.TEAM_CONTENT] = "#00FFFF";
			m_dicWordColorOutString[WordColorOutString.GUILD_CONTENT] = "#00FF00";
			m_dicWordColorOutString[WordColorOutString.MY_TEAM_CONTENT] = "#00FFFF";
			m_dicWordColorOutString[WordColorOutString.SYSTEM_CONTENT] = "#00FF00";
			m_dicWordColorOutString[WordColorOutString.HYPER_LINK] = "#FFFFFF";
			m_dicWordColorOutString[WordColorOutString.CHAT_EDIT] = "#FFFFFF";
			m_dicWordColorOutString[WordColorOutString.COMMON_WORD] = "#FFFFFF";
			m_dicWordColorOutString[WordColorOutString.SYS_BROADCAST] = "#E46D0A";
			m_dicWordColorOutString[WordColorOutString.INVITE_INFO] = "#FFFF00";
			m_dicWordColorOutString[WordColorOutString.GUILD_NAME] = "#00FF00";
			m_dicWordColorOutString[WordColorOutString.NPC_NAME] = "#FF0000";
			m_dicWordColorOutString[WordColorOutString.ITEM_DESC] = "#B8E3FF";
			m_dicWordColorOutString[WordColorOutString.CHAT_PLAYER_NAME] = "#FFFF00";
		}

		/// <summary>
		/// 初始化字符颜色
		/// </summary>
		void initStrColor()
		{
			// Fourteen entries, so GetColorString(string) asks for keys 13 down to 0. The enum
			// values used here must be exactly those numbers or that lookup throws.
			m_dicStrColor = new Dictionary<int, string> ();
			m_dicStrColor [(int)STR_COLOR_TYPE.STRCLR_RED] = "#FF0000";	
			m_dicStrColor [(int)STR_COLOR_TYPE.STRCLR_WHITE] = "#FFFFFF";
			m_dicStrColor [(int)STR_COLOR_TYPE.STRCLR_GREEN] = "#52E310";
			m_dicStrColor [(int)STR_COLOR_TYPE.STRCLR_BLUE] = "#28C3F6";
			m_dicStrColor [(int)STR_COLOR_TYPE.STRCLR_PURPLE] = "#EB06D8";
			m_dicStrColor [(int)STR_COLOR_TYPE.STRCLR_ORANGE] = "#E46D0A";	
			m_dicStrColor [(int)STR_COLOR_TYPE.STRCLR_SCARLET] = "#EA2626";
			m_dicStrColor [(int)STR_COLOR_TYPE.STRCLR_YELLOW] = "#F2EB1B";
			m_dicStrColor [(int)STR_COLOR_TYPE.STRCLR_BROWN] = "#C1C4E1";
			m_dicStrColor [(int)STR_COLOR_TYPE.STRCLR_GREENEX] = "#00FF00";	
			m_dicStrColor [(int)STR_COLOR_TYPE.STRCLR_BLUEEX] = "#28C3F6";
			m_dicStrColor [(int)STR_COLOR_TYPE.STRCLR_PURPLEEX] = "#FF00FF";
			m_dicStrColor [(int)STR_COLOR_TYPE.STRCLR_REDEX] = "#FF0000";
			m_dicStrColor [(int)STR_COLOR_TYPE.STRCLR_ORANGEEX] = "#E46D0A";
		}

		/// <summary>
		/// 根据颜色序号返回相应的颜色
		/// </summary>
		/// <returns>The string color.</returns>
		/// <param name="colorIndex">Color index.</param>
		public string GetStrColor(int colorIndex)
		{
			// Indexer lookup: an index not added in initStrColor throws KeyNotFoundException
			// rather than returning a default.
			return m_dicStrColor [colorIndex];
		}


		/// <summary>
		/// 根据物品质量类型[key]，返回品质的颜色，Color类型
		/// </summary>
		/// <returns>The money color.</returns>
		/// <param name="key">Quality type.</param>
		public Color GetMoneyColor(int key)
		{		
			// Unlike the string variant below, this goes through a GetValue helper instead of the
			// indexer.
			return m_dicMoneyColor.GetValue(key);
		}

		/// <summary>
		/// 根据物品质量类型[key]，返回品质的颜色，string类型
		/// </summary>
		/// <returns>The money color out string.</returns>
		/// <param name="key">Quality type.</param>
		public string GetMoneyColorOutString(int key)
		{
			return m_dicMoneyColorOutString[key];
		}
			
		/// <summary>
		/// 根据物品品质[quality],返回品质颜色 Color类型
		/// </summary>
		/// <returns>The quality color.</returns>
		/// <param name="quality">Quality.</param>
		public Color GetQualityColor(int quality)
		{
			// Qualities fall into five bands: white; white-green and green; the three green-blue
			// steps; blue with the three blue-purple steps; purple with the three purple-yellow
			// steps. PQT_YELLOW and any unknown value take the default, opaque white.
			switch(quality)
			{
			case (int)PRODUCE_QUALITY_TYPE.PQT_WHITE:
                    return ColorUtil.HexToColor (0xFFFFFFFF);
			case (int)PRODUCE_QUALITY_TYPE.PQT_WHITE_AND_GREEN_1:
			case (int)PRODUCE_QUALITY_TYPE.PQT_GREEN:
				return ColorUtil.HexToColor (0x52E310FF);
			case (int)PRODUCE_QUALITY_TYPE.PQT_GREEN_AND_BLUE_1:
			case (int)PRODUCE_QUALITY_TYPE.PQT_GREEN_AND_BLUE_2:
			case (int)PRODUCE_QUALITY_TYPE.PQT_GREEN_AND_BLUE_3:
				return ColorUtil.HexToColor (0x28C3F6FF);
			case (int)PRODUCE_QUALITY_TYPE.PQT_BLUE:
			case (int)PRODUCE_QUALITY_TYPE.PQT_BLUE_AND_PURPLE_1:
			case (int)PRODUCE_QUALITY_TYPE.PQT_BLUE_AND_PURPLE_2:
			case (int)PRODUCE_QUALITY_TYPE.PQT_BLUE_AND_PURPLE_3:
				return ColorUtil.HexToColor (0xEB06D8FF);
			case (int)PRODUCE_QUALITY_TYPE.PQT_PURPLE:
			case (int)PRODUCE_QUALITY_TYPE.PQT_PURPLE_AND_YELLOW_1:
			case (int)PRODUCE_QUALITY_TYPE.PQT_PURPLE_AND_YELLOW_2:
			case (int)PRODUCE_QUALITY_TYPE.PQT_PURPLE_AND_YELLOW_3:
				return ColorUtil.HexToColor (0xE46D0AFF);
			default:
				return new Color(1,1,1,1);
			}
		}

		/// <summary>
		/// 根据物品品质[quality],返回品质颜色 String类型
		/// </summary>
		/// <returns>The quality color.</returns>
		/// <param name="quality">Quality.</param>
		public string GetQualityColorOutString(int quality)
		{
			// Uses the same five bands as GetQualityColor but with its own hex values; green gives
			// "#95EA66" here but 0x52E310FF there. Unknown values and PQT_YELLOW give "#FFFFFF".
			switch(quality)
			{
			case (int)PRODUCE_QUALITY_TYPE.PQT_WHITE:
				return "#FFFFFF";
			case (int)PRODUCE_QUALITY_TYPE.PQT_WHITE_AND_GREEN_1:
			case (int)PRODUCE_QUALITY_TYPE.PQT_GREEN:
				return "#95EA66";
			case (int)PRODUCE_QUALITY_TYPE.PQT_GREEN_AND_BLUE_1:
			case (int)PRODUCE_QUALITY_TYPE.PQT_GREEN_AND_BLUE_2:
			case (int)PRODUCE_QUALITY_TYPE.PQT_GREEN_AND_BLUE_3:
				return "#088EFF";
			case (int)PRODUCE_QUALITY_TYPE.PQT_BLUE:
			case (int)PRODUCE_QUALITY_TYPE.PQT_BLUE_AND_PURPLE_1:
			case (int)PRODUCE_QUALITY_TYPE.PQT_BLUE_AND_PURPLE_2:
			case (int)PRODUCE_QUALITY_TYPE.PQT_BLUE_AND_PURPLE_3:
				return "#A351FF";
			case (int)PRODUCE_QUALITY_TYPE.PQT_PURPLE:
			case (int)PRODUCE_QUALITY_TYPE.PQT_PURPLE_AND_YELLOW_1:
			case (int)PRODUCE_QUALITY_TYPE.PQT_PURPLE_AND_YELLOW_2:
			case (int)PRODUCE_QUALITY_TYPE.PQT_PURPLE_AND_YELLOW_3:
				return "#F7D54E";
			default:
				return "#FFFFFF";
			}
		}

		/// <summary>
		/// 根据传人的Red,Green,Blue返回相应的Color
		/// </summary>
		/// <returns>The color by.</returns>
		/// <param name="red">The red component.</param>
		/// <param name="green">The green component.</param>
		/// <param name="blue">The blue component.</param>
		public Color GetColorByRGB(float red,float green,float blue)
		{
			// The three-argument Color constructor sets alpha to 1.
			return new Color (red,green,blue);
		}

		/// <summary>
		/// 获取物品带有品质颜色的字符串
		/// </summary>
		/// <returns>The quality color string.</returns>
		/// <param name="quality">Quality.</param>
		/// <param name="srcStr">Source str.</param>
		public string GetQualityColorString(int quality, string srcStr)
		{
			// Example: quality PQT_BLUE with "Sword" gives "<color=#A351FF>Sword</color>".
			return GetColorString (srcStr,GetQualityColorOutString(quality));
		}

		/// <summary>
		/// 根据文本属性返回相应的颜色，以Color类型返回
		/// </summary>
		/// <returns>The word color.</returns>
		/// <param name="wordType">Word type.</param>
		public Color GetWordColorOutColor(WordColorOutColor wordType)
		{
			// Indexer lookup; a WordColorOutColor value without an entry in initWordColor throws
			// KeyNotFoundException.
			return m_dicWordColorOutColor [wordType];
		}

		/// <summary>
		/// 根据文本属性返回相应的颜色，以string类型返回
		/// </summary>
		/// <returns>The word color out string.</returns>
		/// <param name="wordType">Word type.</param>
		public string GetWordColorOutString(WordColorOutString wordType)
		{
			return m_dicWordColorOutString [wordType];
		}

		/// <summary>
		/// 给字符赋上相应的颜色
		/// </summary>
		public string GetColorString(string srcStr)
		{
			// Expands inline markers: "#L" followed by a table index opens a color tag with that
			// entry's hex, and "#R" closes it. Example: "#L2Win#R" becomes "<color=" plus
			// m_dicStrColor[2] plus ">Win</color>".
			StringBuilder sb = new StringBuilder (srcStr);

			// Runs from the highest index down so that two-digit markers are replaced first. With
			// "#L12", going upward would let "#L1" match its prefix and leave a stray "2".
			for(int colorIndex = m_dicStrColor.Count - 1; colorIndex >= 0 ; colorIndex--)
			{
				sb = sb.Replace( "#L" + colorIndex,"<color=" + m_dicStrColor[colorIndex] + ">");	
			}

			// Every "#R" becomes a closing tag whether or not an opener was found, so markers must
			// be balanced in the source text.
			sb = sb.Replace("#R","</color>");
			return sb.ToString ();
		}

		/// <summary>
		/// 根据传人的字符和颜色，组合成相应的字符
		/// </summary>
		/// <returns>The color string.</returns>
		/// <param name="srcStr">Source str.</param>
		/// <param name="colorStr">Color str.</param>
		public string GetColorString(string srcStr, string colorStr)
		{	
			// Unity rich-text form. colorStr is inserted as given, so it must be a color value
			// such as "#RRGGBB" for the tag to render.
			StringBuilder sb = new StringBuilder();
			sb.Append ("<color=");
			sb.Append (colorStr);
			sb.Append (">");
			sb.Append (srcStr);
			sb.Append ("</color>");
			return sb.ToString ();
		}	
	}
}

/// <summary>
/// 通用进度条，目前用于解锁、破坏
/// </summary>
public static class CommonProgressBar
{
	/// <summary>
	/// 进度条根物体
	/// </summary>
	private static GameObject m_kRoot = null;

	/// <summary>
	/// 进度条根变换
	/// </summary>
	private static RectTransform m_kRootTrans = null;

	/// <summary>
	/// 进度条
	/// </summary>
	private static Slider m_kSlider = null;

	/// <summary>
	/// 标题文本
	/// </summary>
	private static Text m_txtTitle = null;

	/// <summary>
	/// 背景
	/// </summary>
	private static Image m_imgSlider = null;

	/// <summary>
	/// Update更新类型
	/// </summary>
	/// <param name="dt">Deltatime.</param>
	public delegate void UPDATE_FUNC(float dt);

	/// <summary>
	/// 更新函数
	/// </summary>
	private static UPDATE_FUNC update_func = null;

	/// <summary>
	/// 初始化进度条
	/// </summary>
	/// <param name="root">根物体.</param>
	public static void Init(GameObject root)
	{
		// Init must run before ShowProgressBar or Break, which use these cached references. The
		// root needs children named Slider and Text.
		m_kRoot = root;
		m_kRootTrans = m_kRoot.GetComponent<RectTransform>();
		m_kSlider = m_kRootTrans.Find("Slider").GetComponent<Slider>();
		m_imgSlider = m_kSlider.fillRect.GetComponent<Image>();
		m_txtTitle = m_kRootTrans.Find("Text").GetComponent<Text>();
		m_kRoot.SetActiveExt(false);

		// UpdateFunc stays attached after this point; a bar is started or stopped only by setting
		// update_func.
		SingletonMonoBehaviour<GlobalTimer>.Instance.update += UpdateFunc;
	}
		
	/// <summary>
	/// 显示进度条
	/// </summary>
	/// <param name="title">标题.</param>
	/// <param name="time">停留时间.</param>
	/// <param name="type">类型.</param>
	public static void ShowProgressBar(string title, float time, PROGRESS_TYPE type)
	{
		// Slider units per unit of dt: time 2 gives 0.5, so the value goes from 0 to 1 in time
		// seconds.
		float changingRate = 1.0f / time;

		m_txtTitle.text = title;
		// A type other than INCREASE or DECREASE keeps the slider's current value and a positive
		// rate.
		if (PROGRESS_TYPE.INCREASE == type)
		{
			// 选增
			m_kSlider.value = 0.0f;
		}
		else if (PROGRESS_TYPE.DECREASE == type)
		{
			// 选减
			m_kSlider.value = 1.0f;
			changingRate = -changingRate;
		}

		m_kRoot.SetActiveExt(true);

		// lastTime is captured by the closure, so each ShowProgressBar call counts its own elapsed
		// time from zero.
		float lastTime = 0.0f;
		UPDATE_FUNC func = null;
		func = (dt) =>
		{
			m_kSlider.value += dt * changingRate;
			lastTime += dt;
			// Ends on the first tick where elapsed time exceeds time. With time 2 and dt 0.5, the
			// bar hides on the fifth tick, not the fourth.
			if (lastTime > time)
			{
				m_kRoot.SetActiveExt(false);
				update_func = null;
			}
		};

		// Replacing update_func drops any bar still running, so only the latest call animates.
		update_func = func;
	}

	/// <summary>
	/// 进度条打断
	/// </summary>
	public static void Break()
	{
		// Clears the closure first so no later tick moves the hidden bar.
		update_func = null;
		m_kRoot.SetActiveExt(false);
	}

	/// <summary>
	/// 更新函数
	/// </summary>
	/// <param name="dt">Deltatime.</param>
	private static void UpdateFunc(float dt)
	{
		// Called on every GlobalTimer update; does nothing while no bar is running.
		if (null != update_func)
		{
			update_func(dt);
		}
	}
}
