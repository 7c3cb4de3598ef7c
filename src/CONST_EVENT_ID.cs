/*
 * Integer IDs for animation and action events, grouped by range: 1 to 9 for movement, standing and
 * weapon handling, 20 to 28 for hit reactions and death, 30 to 36 for presentation moves, and 60
 * to 83 for battle result poses. The gaps between ranges are unassigned, and NONE marks that no
 * event applies.
 */
using UnityEngine;

public class CONST_EVENT_ID
{
    /// <summary>
    /// Negative, so it never collides with an assigned ID, since every other ID here is positive.
    /// </summary>
    public const int NONE = -1;
    public const int RUN = 1;                   //跑步
    public const int DEFAULT_UP = 2;            //默认站立上半身
    public const int DEFAULT_DOWN = 3;          //默认站立下半身
	public const int CHANGE_WEAPON_SHOW = 4; 	//换武器显示出来模型
	public const int CHANGE_WEAPON_HIDE = 5; 	//换武器藏起来模型
	public const int CHANGING_MAG = 6; 			//换弹
    public const int DEFAULT_ALL = 7;            //默认站立全身
	public const int RUN_UP = 8;                  //跑步上半身
    public const int QUICK_ALL = 9;               //快速循环

    public const int HOUYANG = 20;                //后仰
    public const int DIZZY = 21;                  //眩晕
    public const int YINGZHI = 22;                //硬直
    public const int HITBACK = 23;                //击退
    public const int HITFLY = 24;                 //被击飞
    public const int HITDOWN = 25;                //击倒
    public const int DIE = 26;                    //死亡
    public const int DIE_Down = 27;               //下区域死亡
	public const int ZHANSHI_LOGIN = 30; 		  //登录动作
	public const int ZHANSHI_UI = 31; 		  //UI动作
    public const int ROOKIE_APPEA = 35;         //新手引导出场
    public const int WIN = 36;                   //胜利庆祝

    /// <summary>
    /// The 24 result IDs follow one layout: 60, plus 12 for team G, plus 6 for a win, plus 3 for
    /// the idle loop, plus the variant number minus one. For example, G Win 02 Idel is 60 + 12 + 6
    /// + 3 + 1 = 82.
    /// </summary>
    public const int ZHANSHI_RESULT_B_Lose_01 = 60;        //战士战斗结算 B小队 失败  01
    public const int ZHANSHI_RESULT_B_Lose_02 = 61;
    public const int ZHANSHI_RESULT_B_Lose_03 = 62;

    public const int ZHANSHI_RESULT_B_Lose_01_Idel = 63;   //战士战斗结算 B小队 失败  01 Idel
    public const int ZHANSHI_RESULT_B_Lose_02_Idel = 64;
    public const int ZHANSHI_RESULT_B_Lose_03_Idel = 65;

    public const int ZHANSHI_RESULT_B_Win_01 = 66;        //战士战斗结算 B小队 成功 01
    public const int ZHANSHI_RESULT_B_Win_02 = 67;
    public const int ZHANSHI_RESULT_B_Win_03 = 68;

    public const int ZHANSHI_RESULT_B_Win_01_Idel = 69;   //战士战斗结算 B小队 成功 01 Idel
    public const int ZHANSHI_RESULT_B_Win_02_Idel = 70;
    public const int ZHANSHI_RESULT_B_Win_03_Idel = 71;

    public const int ZHANSHI_RESULT_G_Lose_01 = 72;        //战士战斗结算 G小队 失败  01
    public const int ZHANSHI_RESULT_G_Lose_02 = 73;
    public const int ZHANSHI_RESULT_G_Lose_03 = 74;

    public const int ZHANSHI_RESULT_G_Lose_01_Idel = 75;   //战士战斗结算 G小队 失败  01 Idel
    public const int ZHANSHI_RESULT_G_Lose_02_Idel = 76;
    public const int ZHANSHI_RESULT_G_Lose_03_Idel = 77;

    public const int ZHANSHI_RESULT_G_Win_01 = 78;        //战士战斗结算 G小队 成功 01
    public const int ZHANSHI_RESULT_G_Win_02 = 79;
    public const int ZHANSHI_RESULT_G_Win_03 = 80;

    public const int ZHANSHI_RESULT_G_Win_01_Idel = 81;   //战士战斗结算 G小队 成功 01 Idel
    public const int ZHANSHI_RESULT_G_Win_02_Idel = 82;
    public const int ZHANSHI_RESULT_G_Win_03_Idel = 83;
}
