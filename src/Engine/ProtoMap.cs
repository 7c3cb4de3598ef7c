/*
 * Maps server-to-client message IDs to the classes that represent them, and hands out an object
 * for a given ID. Each ID is a public static readonly int. The constructor registers every one of
 * them against its class in a dictionary, so the table is complete as soon as the object exists.
 * GetProto looks up an ID, creates a new instance of the registered class through reflection, and
 * returns null for IDs that were never registered. The heartbeat ID is the one exception: its
 * object is created once, kept in a field, and returned again on every later request.
 */
using System.Collections.Generic;
using System;

namespace Engine
{
    /// <summary>
    /// Derives from Singleton of itself. The table is built in the constructor, and no other code
    /// here writes to it afterwards, so every later lookup only reads it.
    /// </summary>
    internal class ProtoMap:Singleton<Engine.ProtoMap>
    {
		/// <summary>
		/// Lookup table from message ID to the System.Type to instantiate, filled only by the
		/// constructor. The indexer overwrites, so a repeated key would keep only the last type
		/// assigned to it. The IDs below are all distinct, so every entry survives.
		/// </summary>
		Dictionary<int, Type> m_DicPrototype;
		
		/// <summary>
		/// The IDs are static readonly fields, not const. Their values are fixed once static
		/// initialization runs, but C# does not accept them as switch case labels, so compare
		/// against them with equality checks instead. The Login group spans 258 to 359. Across the
		/// file, values rise in order, with gaps where no message is listed.
		/// </summary>
		public static readonly int ID_S2C_Login_Login = 258;
		public static readonly int ID_S2C_Login_RoleBaseInfo = 260;
		public static readonly int ID_S2C_Login_ServError = 261;
		public static readonly int ID_S2C_Login_Send_notice = 263;
		public static readonly int ID_S2C_Login_RetCreateRole = 264;
		public static readonly int ID_S2C_Login_RetReconnect = 266;
		public static readonly int ID_S2C_Login_LoginNotice = 267;
		public static readonly int ID_S2C_Login_Enter_game_ffa = 269;
		/// <summary>
		/// GetProto treats this ID specially. The object created for it is cached in m_kProtoHeart
		/// and reused on every later request instead of being built fresh.
		/// </summary>
		public static readonly int ID_S2C_Login_Heart = 357;
		public static readonly int ID_S2C_Login_Client_heart_test = 359;
		/// <summary>
		/// The Scene group runs from 516 to 662 and is the largest. A new scene ID needs both a
		/// field here and a matching registration in the constructor; without the registration,
		/// GetProto returns null for it.
		/// </summary>
		public static readonly int ID_S2C_Scene_Human_viewin = 516;
		public static readonly int ID_S2C_Scene_Sync_city = 518;
		public static readonly int ID_S2C_Scene_View_out = 519;
		public static readonly int ID_S2C_Scene_Enter_scene = 521;
		public static readonly int ID_S2C_Scene_Item_drop = 522;
		public static readonly int ID_S2C_Scene_Item_pick = 523;
		public static readonly int ID_S2C_Scene_Single_victory = 527;
		public static readonly int ID_S2C_Scene_Mission_fail = 528;
		public static readonly int ID_S2C_Scene_Obj_die = 532;
		public static readonly int ID_S2C_Scene_Dungeon_info = 533;
		public static readonly int ID_S2C_Scene_Player_move = 535;
		public static readonly int ID_S2C_Scene_Player_move_stop = 537;
		public static readonly int ID_S2C_Scene_Tick_check = 539;
		public static readonly int ID_S2C_Scene_Judger_change = 540;
		public static readonly int ID_S2C_Scene_Player_relive = 542;
		public static readonly int ID_S2C_Scene_Send_all_card_list = 543;
		public static readonly int ID_S2C_Scene_Broadcast_turn_card = 545;
		public static readonly int ID_S2C_Scene_Tick_check_cmd = 546;
		public static readonly int ID_S2C_Scene_Update_avatar = 547;
		public static readonly int ID_S2C_Scene_Player_special_move = 549;
		public static readonly int ID_S2C_Scene_Skill_shoot = 551;
		public static readonly int ID_S2C_Scene_Skill_use = 553;
		public static readonly int ID_S2C_Scene_Player_attr = 554;
		public static readonly int ID_S2C_Scene_Player_buff_on = 558;
		public static readonly int ID_S2C_Scene_Player_buff_off = 560;
		public static readonly int ID_S2C_Scene_Ai_move = 562;
		public static readonly int ID_S2C_Scene_Ai_move_stop = 564;
		public static readonly int ID_S2C_Scene_Skill_impact = 566;
		public static readonly int ID_S2C_Scene_Judge_attr_change = 568;
		public static readonly int ID_S2C_Scene_Judge_addobj = 572;
		public static readonly int ID_S2C_Scene_Changeweapon_begin = 574;
		public static readonly int ID_S2C_Scene_Changeweapon_done = 576;
		public static readonly int ID_S2C_Scene_Trigger_sync = 578;
		public static readonly int ID_S2C_Scene_Obj_interactive = 580;
		public static readonly int ID_S2C_Scene_Skill_summon = 582;
		public static readonly int ID_S2C_Scene_Skill_move = 584;
		public static readonly int ID_S2C_Scene_Player_autofight = 587;
		public static readonly int ID_S2C_Scene_Judge_removeobj = 589;
		public static readonly int ID_S2C_Scene_Obj_sync = 592;
		public static readonly int ID_S2C_Scene_Auto_shoot = 594;
		public static readonly int ID_S2C_Scene_On_carrier = 596;
		public static readonly int ID_S2C_Scene_Relive_countdown = 597;
		public static readonly int ID_S2C_Scene_Init_objects = 612;
		public static readonly int ID_S2C_Scene_Sync_status = 613;
		public static readonly int ID_S2C_Scene_Decide_hit = 614;
		public static readonly int ID_S2C_Scene_Add_objects = 615;
		public static readonly int ID_S2C_Scene_Human_view_change = 616;
		public static readonly int ID_S2C_Scene_League_protect_machine_info = 620;
		public static readonly int ID_S2C_Scene_Trigger_story = 621;
		public static readonly int ID_S2C_Scene_Ui_info = 623;
		public static readonly int ID_S2C_Scene_Monsters_refresh_info = 625;
		public static readonly int ID_S2C_Scene_Del_object = 626;
		public static readonly int ID_S2C_Scene_All_kill_info = 628;
		public static readonly int ID_S2C_Scene_Update_collections_info = 630;
		public static readonly int ID_S2C_Scene_Update_score = 631;
		public static readonly int ID_S2C_Scene_Use_specal_skill_result = 633;
		public static readonly int ID_S2C_Scene_Collect_collections_result = 634;
		public static readonly int ID_S2C_Scene_Ffa_rank_list = 635;
		public static readonly int ID_S2C_Scene_Ffa_rank_result = 636;
		public static readonly int ID_S2C_Scene_Ffa_rank_mine = 637;
		public static readonly int ID_S2C_Scene_Shut_down = 638;
		public static readonly int ID_S2C_Scene_One_time_kill_num = 639;
		public static readonly int ID_S2C_Scene_One_life_kill_num = 640;
		public static readonly int ID_S2C_Scene_Follow_enter_ffa_rome = 642;
		public static readonly int ID_S2C_Scene_Observe = 646;
		public static readonly int ID_S2C_Scene_Team_score = 648;
		public static readonly int ID_S2C_Scene_Team_result = 649;
		public static readonly int ID_S2C_Scene_Drop_exp = 662;
		/// <summary>
		/// Role IDs span 1282 to 1392. Two separate money-update IDs exist here, 1285 and 1390.
		/// Each is registered to its own class, so they resolve independently of each other.
		/// </summary>
		public static readonly int ID_S2C_Role_RetRolePanel = 1282;
		public static readonly int ID_S2C_Role_RetRoleInfo = 1284;
		public static readonly int ID_S2C_Role_MoneyUpdate = 1285;
		public static readonly int ID_S2C_Role_ExprChange = 1290;
		public static readonly int ID_S2C_Role_RetRoleSkill = 1292;
		public static readonly int ID_S2C_Role_RetRoleSkillUp = 1294;
		public static readonly int ID_S2C_Role_RetRoleInfoList = 1296;
		public static readonly int ID_S2C_Role_RetBuyVigour = 1298;
		public static readonly int ID_S2C_Role_AttrNotice = 1299;
		public static readonly int ID_S2C_Role_RetAcceptVigour = 1301;
		public static readonly int ID_S2C_Role_VigourInfo = 1302;
		public static readonly int ID_S2C_Role_RetRoleSkillOn = 1304;
		public static readonly int ID_S2C_Role_RetRoleChangeSign = 1306;
		public static readonly int ID_S2C_Role_RetPayPanle = 1308;
		public static readonly int ID_S2C_Role_RetPayRebate = 1310;
		public static readonly int ID_S2C_Role_RetMoneyConvert = 1312;
		public static readonly int ID_S2C_Role_RetRename = 1314;
		public static readonly int ID_S2C_Role_RetNoticeRedInfo = 1381;
		public static readonly int ID_S2C_Role_Grade_req = 1383;
		public static readonly int ID_S2C_Role_Change_nick_sign_sex = 1385;
		public static readonly int ID_S2C_Role_Update_proto_skill = 1386;
		public static readonly int ID_S2C_Role_Change_photo_id = 1388;
		public static readonly int ID_S2C_Role_Money_update = 1390;
		public static readonly int ID_S2C_Role_Buy_role = 1392;
		/// <summary>
		/// Friend IDs span 1549 to 1571, with gaps between most of them.
		/// </summary>
		public static readonly int ID_S2C_Friend_RetSysMsg = 1549;
		public static readonly int ID_S2C_Friend_Brief_num = 1554;
		public static readonly int ID_S2C_Friend_Detail_num = 1556;
		public static readonly int ID_S2C_Friend_Concern_list = 1561;
		public static readonly int ID_S2C_Friend_Liked_list = 1563;
		public static readonly int ID_S2C_Friend_Fan_list = 1565;
		public static readonly int ID_S2C_Friend_Enemy_list = 1567;
		public static readonly int ID_S2C_Friend_Query_role = 1569;
		public static readonly int ID_S2C_Friend_Remark = 1571;
		/// <summary>
		/// The three Mail IDs are consecutive, 2149 to 2151.
		/// </summary>
		public static readonly int ID_S2C_Mail_Get_list = 2149;
		public static readonly int ID_S2C_Mail_Notice_new_mail = 2150;
		public static readonly int ID_S2C_Mail_Rsp_get_attachments = 2151;
		/// <summary>
		/// Chat IDs span 2306 to 2316.
		/// </summary>
		public static readonly int ID_S2C_Chat_Broadcast_private_chat_info = 2306;
		public static readonly int ID_S2C_Chat_Broadcast_channel_chat_info = 2308;
		public static readonly int ID_S2C_Chat_Send_voice_msg = 2310;
		public static readonly int ID_S2C_Chat_Ret_contrct = 2316;
		/// <summary>
		/// Pvp IDs span 2562 to 2574. The 1v1 and 3v3 victory messages have separate IDs and
		/// separate classes.
		/// </summary>
		public static readonly int ID_S2C_Pvp_Pvp_sign = 2562;
		public static readonly int ID_S2C_Pvp_Victory_1v1 = 2563;
		public static readonly int ID_S2C_Pvp_Victory_3v3 = 2564;
		public static readonly int ID_S2C_Pvp_Pvp_exit = 2566;
		public static readonly int ID_S2C_Pvp_RetRoleInfo = 2567;
		public static readonly int ID_S2C_Pvp_RetRobotInfo = 2569;
		public static readonly int ID_S2C_Pvp_RetPanelInfo = 2572;
		public static readonly int ID_S2C_Pvp_Ret5v5PanelInfo = 2574;
		/// <summary>
		/// The two Common IDs are 2820 and 2822.
		/// </summary>
		public static readonly int ID_S2C_Common_Send_info = 2820;
		public static readonly int ID_S2C_Common_Exchange_cdkey = 2822;
		/// <summary>
		/// Team IDs span 3585 to 3605.
		/// </summary>
		public static readonly int ID_S2C_Team_Team_info = 3585;
		public static readonly int ID_S2C_Team_Create_result = 3587;
		public static readonly int ID_S2C_Team_Friend_list = 3589;
		public static readonly int ID_S2C_Team_Join_result = 3591;
		public static readonly int ID_S2C_Team_Send_invite = 3597;
		public static readonly int ID_S2C_Team_Match = 3599;
		public static readonly int ID_S2C_Team_Match_sucess = 3600;
		public static readonly int ID_S2C_Team_Choose_skill_proto = 3602;
		public static readonly int ID_S2C_Team_Ret_team_id = 3605;
		/// <summary>
		/// Bubble and Sysmsg each have a single ID.
		/// </summary>
		public static readonly int ID_S2C_Bubble_Ret_bubble = 3841;
		public static readonly int ID_S2C_Sysmsg_Brocast = 4097;
		/// <summary>
		/// Robbase IDs span 4610 to 4633.
		/// </summary>
		public static readonly int ID_S2C_Robbase_Rob_info = 4610;
		public static readonly int ID_S2C_Robbase_Score_change = 4611;
		public static readonly int ID_S2C_Robbase_Kill_change = 4612;
		public static readonly int ID_S2C_Robbase_Victory = 4613;
		public static readonly int ID_S2C_Robbase_Leave_award = 4614;
		public static readonly int ID_S2C_Robbase_Base_info = 4617;
		public static readonly int ID_S2C_Robbase_Refresh_carrier = 4619;
		public static readonly int ID_S2C_Robbase_Read_begin = 4630;
		public static readonly int ID_S2C_Robbase_Read_break = 4632;
		public static readonly int ID_S2C_Robbase_Single_rob_info = 4633;
		/// <summary>
		/// The Shop and Rank groups each hold two IDs, 5378 and 5380 for Shop, then 6146 and 6147
		/// for Rank.
		/// </summary>
		public static readonly int ID_S2C_Shop_Exchange = 5378;
		public static readonly int ID_S2C_Shop_Change_gun = 5380;
		public static readonly int ID_S2C_Rank_RetRankInfo = 6146;
		public static readonly int ID_S2C_Rank_Season_end = 6147;
		/// <summary>
		/// The Act group is the last, spanning 6914 to 6936. 6936 is the highest ID in the table.
		/// </summary>
		public static readonly int ID_S2C_Act_RspInfo = 6914;
		public static readonly int ID_S2C_Act_RspGetReward = 6916;
		public static readonly int ID_S2C_Act_RspGetDoublePoint = 6918;
		public static readonly int ID_S2C_Act_RspFreezeDoublePoint = 6920;
		public static readonly int ID_S2C_Act_NtfUpdateAct = 6933;
		public static readonly int ID_S2C_Act_NtfUpdateProgress = 6934;
		public static readonly int ID_S2C_Act_NtfDoublePointChg = 6935;
		public static readonly int ID_S2C_Act_NtfDoubleCardUse = 6936;
		
		/// <summary>
		/// Cached heartbeat object shared across GetProto calls. It starts null and is set on the
		/// first successful heartbeat lookup. After that, every caller asking for the heartbeat ID
		/// receives this same reference, so anything one caller sets on it is visible to the next.
		/// </summary>
		private ProtoBase m_kProtoHeart;
		
        /// <summary>
        /// Static readonly initializers run before any instance constructor, so each key read here
        /// already holds its declared value rather than 0. The constructor is public, so an
        /// instance created outside the singleton gets its own table and its own heartbeat cache.
        /// </summary>
        public ProtoMap():base()
        {
			// Keys and types pair by name: ID_X maps to Proto_X. Only the type is stored, not an
			// instance, so no message object exists until GetProto asks for one.
			m_DicPrototype = new Dictionary<int, Type>();
			m_DicPrototype[ID_S2C_Login_Login] = typeof(Proto_S2C_Login_Login);
			m_DicPrototype[ID_S2C_Login_RoleBaseInfo] = typeof(Proto_S2C_Login_RoleBaseInfo);
			m_DicPrototype[ID_S2C_Login_ServError] = typeof(Proto_S2C_Login_ServError);
			m_DicPrototype[ID_S2C_Login_Send_notice] = typeof(Proto_S2C_Login_Send_notice);
			m_DicPrototype[ID_S2C_Login_RetCreateRole] = typeof(Proto_S2C_Login_RetCreateRole);
			m_DicPrototype[ID_S2C_Login_RetReconnect] = typeof(Proto_S2C_Login_RetReconnect);
			m_DicPrototype[ID_S2C_Login_LoginNotice] = typeof(Proto_S2C_Login_LoginNotice);
			m_DicPrototype[ID_S2C_Login_Enter_game_ffa] = typeof(Proto_S2C_Login_Enter_game_ffa);
			// The heartbeat is registered like every other entry. Its caching happens only inside
			// GetProto, not in this table.
			m_DicPrototype[ID_S2C_Login_Heart] = typeof(Proto_S2C_Login_Heart);
			m_DicPrototype[ID_S2C_Login_Client_heart_test] = typeof(Proto_S2C_Login_Client_heart_test);
			m_DicPrototype[ID_S2C_Scene_Human_viewin] = typeof(Proto_S2C_Scene_Human_viewin);
			m_DicPrototype[ID_S2C_Scene_Sync_city] = typeof(Proto_S2C_Scene_Sync_city);
			m_DicPrototype[ID_S2C_Scene_View_out] = typeof(Proto_S2C_Scene_View_out);
			m_DicPrototype[ID_S2C_Scene_Enter_scene] = typeof(Proto_S2C_Scene_Enter_scene);
			m_DicPrototype[ID_S2C_Scene_Item_drop] = typeof(Proto_S2C_Scene_Item_drop);
			m_DicPrototype[ID_S2C_Scene_Item_pick] = typeof(Proto_S2C_Scene_Item_pick);
			m_DicPrototype[ID_S2C_Scene_Single_victory] = typeof(Proto_S2C_Scene_Single_victory);
			m_DicPrototype[ID_S2C_Scene_Mission_fail] = typeof(Proto_S2C_Scene_Mission_fail);
			m_DicPrototype[ID_S2C_Scene_Obj_die] = typeof(Proto_S2C_Scene_Obj_die);
			m_DicPrototype[ID_S2C_Scene_Dungeon_info] = typeof(Proto_S2C_Scene_Dungeon_info);
			m_DicPrototype[ID_S2C_Scene_Player_move] = typeof(Proto_S2C_Scene_Player_move);
			m_DicPrototype[ID_S2C_Scene_Player_move_stop] = typeof(Proto_S2C_Scene_Player_move_stop);
			m_DicPrototype[ID_S2C_Scene_Tick_check] = typeof(Proto_S2C_Scene_Tick_check);
			m_DicPrototype[ID_S2C_Scene_Judger_change] = typeof(Proto_S2C_Scene_Judger_change);
			m_DicPrototype[ID_S2C_Scene_Player_relive] = typeof(Proto_S2C_Scene_Player_relive);
			m_DicPrototype[ID_S2C_Scene_Send_all_card_list] = typeof(Proto_S2C_Scene_Send_all_card_list);
			m_DicPrototype[ID_S2C_Scene_Broadcast_turn_card] = typeof(Proto_S2C_Scene_Broadcast_turn_card);
			m_DicPrototype[ID_S2C_Scene_Tick_check_cmd] = typeof(Proto_S2C_Scene_Tick_check_cmd);
			m_DicPrototype[ID_S2C_Scene_Update_avatar] = typeof(Proto_S2C_Scene_Update_avatar);
			m_DicPrototype[ID_S2C_Scene_Player_special_move] = typeof(Proto_S2C_Scene_Player_special_move);
			m_DicPrototype[ID_S2C_Scene_Skill_shoot] = typeof(Proto_S2C_Scene_Skill_shoot);
			m_DicPrototype[ID_S2C_Scene_Skill_use] = typeof(Proto_S2C_Scene_Skill_use);
			m_DicPrototype[ID_S2C_Scene_Player_attr] = typeof(Proto_S2C_Scene_Player_attr);
			m_DicPrototype[ID_S2C_Scene_Player_buff_on] = typeof(Proto_S2C_Scene_Player_buff_on);
			m_DicPrototype[ID_S2C_Scene_Player_buff_off] = typeof(Proto_S2C_Scene_Player_buff_off);
			m_DicPrototype[ID_S2C_Scene_Ai_move] = typeof(Proto_S2C_Scene_Ai_move);
			m_DicPrototype[ID_S2C_Scene_Ai_move_stop] = typeof(Proto_S2C_Scene_Ai_move_stop);
			m_DicPrototype[ID_S2C_Scene_Skill_impact] = typeof(Proto_S2C_Scene_Skill_impact);
			m_DicPrototype[ID_S2C_Scene_Judge_attr_change] = typeof(Proto_S2C_Scene_Judge_attr_change);
			m_DicPrototype[ID_S2C_Scene_Judge_addobj] = typeof(Proto_S2C_Scene_Judge_addobj);
			m_DicPrototype[ID_S2C_Scene_Changeweapon_begin] = typeof(Proto_S2C_Scene_Changeweapon_begin);
			m_DicPrototype[ID_S2C_Scene_Changeweapon_done] = typeof(Proto_S2C_Scene_Changeweapon_done);
			m_DicPrototype[ID_S2C_Scene_Trigger_sync] = typeof(Proto_S2C_Scene_Trigger_sync);
			m_DicPrototype[ID_S2C_Scene_Obj_interactive] = typeof(Proto_S2C_Scene_Obj_interactive);
			m_DicPrototype[ID_S2C_Scene_Skill_summon] = typeof(Proto_S2C_Scene_Skill_summon);
			m_DicPrototype[ID_S2C_Scene_Skill_move] = typeof(Proto_S2C_Scene_Skill_move);
			m_DicPrototype[ID_S2C_Scene_Player_autofight] = typeof(Proto_S2C_Scene_Player_autofight);
			m_DicPrototype[ID_S2C_Scene_Judge_removeobj] = typeof(Proto_S2C_Scene_Judge_removeobj);
			m_DicPrototype[ID_S2C_Scene_Obj_sync] = typeof(Proto_S2C_Scene_Obj_sync);
			m_DicPrototype[ID_S2C_Scene_Auto_shoot] = typeof(Proto_S2C_Scene_Auto_shoot);
			m_DicPrototype[ID_S2C_Scene_On_carrier] = typeof(Proto_S2C_Scene_On_carrier);
			m_DicPrototype[ID_S2C_Scene_Relive_countdown] = typeof(Proto_S2C_Scene_Relive_countdown);
			m_DicPrototype[ID_S2C_Scene_Init_objects] = typeof(Proto_S2C_Scene_Init_objects);
			m_DicPrototype[ID_S2C_Scene_Sync_status] = typeof(Proto_S2C_Scene_Sync_status);
			m_DicPrototype[ID_S2C_Scene_Decide_hit] = typeof(Proto_S2C_Scene_Decide_hit);
			m_DicPrototype[ID_S2C_Scene_Add_objects] = typeof(Proto_S2C_Scene_Add_objects);
			m_DicPrototype[ID_S2C_Scene_Human_view_change] = typeof(Proto_S2C_Scene_Human_view_change);
			m_DicPrototype[ID_S2C_Scene_League_protect_machine_info] = typeof(Proto_S2C_Scene_League_protect_machine_info);
			m_DicPrototype[ID_S2C_Scene_Trigger_story] = typeof(Proto_S2C_Scene_Trigger_story);
			m_DicPrototype[ID_S2C_Scene_Ui_info] = typeof(Proto_S2C_Scene_Ui_info);
			m_DicPrototype[ID_S2C_Scene_Monsters_refresh_info] = typeof(Proto_S2C_Scene_Monsters_refresh_info);
			m_DicPrototype[ID_S2C_Scene_Del_object] = typeof(Proto_S2C_Scene_Del_object);
			m_DicPrototype[ID_S2C_Scene_All_kill_info] = typeof(Proto_S2C_Scene_All_kill_info);
			m_DicPrototype[ID_S2C_Scene_Update_collections_info] = typeof(Proto_S2C_Scene_Update_collections_info);
			m_DicPrototype[ID_S2C_Scene_Update_score] = typeof(Proto_S2C_Scene_Update_score);
			m_DicPrototype[ID_S2C_Scene_Use_specal_skill_result] = typeof(Proto_S2C_Scene_Use_specal_skill_result);
			m_DicPrototype[ID_S2C_Scene_Collect_collections_result] = typeof(Proto_S2C_Scene_Collect_collections_result);
			m_DicPrototype[ID_S2C_Scene_Ffa_rank_list] = typeof(Proto_S2C_Scene_Ffa_rank_list);
			m_DicPrototype[ID_S2C_Scene_Ffa_rank_result] = typeof(Proto_S2C_Scene_Ffa_rank_result);
			m_DicPrototype[ID_S2C_Scene_Ffa_rank_mine] = typeof(Proto_S2C_Scene_Ffa_rank_mine);
			m_DicPrototype[ID_S2C_Scene_Shut_down] = typeof(Proto_S2C_Scene_Shut_down);
			m_DicPrototype[ID_S2C_Scene_One_time_kill_num] = typeof(Proto_S2C_Scene_One_time_kill_num);
			m_DicPrototype[ID_S2C_Scene_One_life_kill_num] = typeof(Proto_S2C_Scene_One_life_kill_num);
			m_DicPrototype[ID_S2C_Scene_Follow_enter_ffa_rome] = typeof(Proto_S2C_Scene_Follow_enter_ffa_rome);
			m_DicPrototype[ID_S2C_Scene_Observe] = typeof(Proto_S2C_Scene_Observe);
			m_DicPrototype[ID_S2C_Scene_Team_score] = typeof(Proto_S2C_Scene_Team_score);
			m_DicPrototype[ID_S2C_Scene_Team_result] = typeof(Proto_S2C_Scene_Team_result);
			m_DicPrototype[ID_S2C_Scene_Drop_exp] = typeof(Proto_S2C_Scene_Drop_exp);
			m_DicPrototype[ID_S2C_Role_RetRolePanel] = typeof(Proto_S2C_Role_RetRolePanel);
			m_DicPrototype[ID_S2C_Role_RetRoleInfo] = typeof(Proto_S2C_Role_RetRoleInfo);
			m_DicPrototype[ID_S2C_Role_MoneyUpdate] = typeof(Proto_S2C_Role_MoneyUpdate);
			m_DicPrototype[ID_S2C_Role_ExprChange] = typeof(Proto_S2C_Role_ExprChange);
			m_DicPrototype[ID_S2C_Role_RetRoleSkill] = typeof(Proto_S2C_Role_RetRoleSkill);
			m_DicPrototype[ID_S2C_Role_RetRoleSkillUp] = typeof(Proto_S2C_Role_RetRoleSkillUp);
			m_DicPrototype[ID_S2C_Role_RetRoleInfoList] = typeof(Proto_S2C_Role_RetRoleInfoList);
			m_DicPrototype[ID_S2C_Role_RetBuyVigour] = typeof(Proto_S2C_Role_RetBuyVigour);
			m_DicPrototype[ID_S2C_Role_AttrNotice] = typeof(Proto_S2C_Role_AttrNotice);
			m_DicPrototype[ID_S2C_Role_RetAcceptVigour] = typeof(Proto_S2C_Role_RetAcceptVigour);
			m_DicPrototype[ID_S2C_Role_VigourInfo] = typeof(Proto_S2C_Role_VigourInfo);
			m_DicPrototype[ID_S2C_Role_RetRoleSkillOn] = typeof(Proto_S2C_Role_RetRoleSkillOn);
			m_DicPrototype[ID_S2C_Role_RetRoleChangeSign] = typeof(Proto_S2C_Role_RetRoleChangeSign);
			m_DicPrototype[ID_S2C_Role_RetPayPanle] = typeof(Proto_S2C_Role_RetPayPanle);
			m_DicPrototype[ID_S2C_Role_RetPayRebate] = typeof(Proto_S2C_Role_RetPayRebate);
			m_DicPrototype[ID_S2C_Role_RetMoneyConvert] = typeof(Proto_S2C_Role_RetMoneyConvert);
			m_DicPrototype[ID_S2C_Role_RetRename] = typeof(Proto_S2C_Role_RetRename);
			m_DicPrototype[ID_S2C_Role_RetNoticeRedInfo] = typeof(Proto_S2C_Role_RetNoticeRedInfo);
			m_DicPrototype[ID_S2C_Role_Grade_req] = typeof(Proto_S2C_Role_Grade_req);
			m_DicPrototype[ID_S2C_Role_Change_nick_sign_sex] = typeof(Proto_S2C_Role_Change_nick_sign_sex);
			m_DicPrototype[ID_S2C_Role_Update_proto_skill] = typeof(Proto_S2C_Role_Update_proto_skill);
			m_DicPrototype[ID_S2C_Role_Change_photo_id] = typeof(Proto_S2C_Role_Change_photo_id);
			m_DicPrototype[ID_S2C_Role_Money_update] = typeof(Proto_S2C_Role_Money_update);
			m_DicPrototype[ID_S2C_Role_Buy_role] = typeof(Proto_S2C_Role_Buy_role);
			m_DicPrototype[ID_S2C_Friend_RetSysMsg] = typeof(Proto_S2C_Friend_RetSysMsg);
			m_DicPrototype[ID_S2C_Friend_Brief_num] = typeof(Proto_S2C_Friend_Brief_num);
			m_DicPrototype[ID_S2C_Friend_Detail_num] = typeof(Proto_S2C_Friend_Detail_num);
			m_DicPrototype[ID_S2C_Friend_Concern_list] = typeof(Proto_S2C_Friend_Concern_list);
			m_DicPrototype[ID_S2C_Friend_Liked_list] = typeof(Proto_S2C_Friend_Liked_list);
			m_DicPrototype[ID_S2C_Friend_Fan_list] = typeof(Proto_S2C_Friend_Fan_list);
			m_DicPrototype[ID_S2C_Friend_Enemy_list] = typeof(Proto_S2C_Friend_Enemy_list);
			m_DicPrototype[ID_S2C_Friend_Query_role] = typeof(Proto_S2C_Friend_Query_role);
			m_DicPrototype[ID_S2C_Friend_Remark] = typeof(Proto_S2C_Friend_Remark);
			m_DicPrototype[ID_S2C_Mail_Get_list] = typeof(Proto_S2C_Mail_Get_list);
			m_DicPrototype[ID_S2C_Mail_Notice_new_mail] = typeof(Proto_S2C_Mail_Notice_new_mail);
			m_DicPrototype[ID_S2C_Mail_Rsp_get_attachments] = typeof(Proto_S2C_Mail_Rsp_get_attachments);
			m_DicPrototype[ID_S2C_Chat_Broadcast_private_chat_info] = typeof(Proto_S2C_Chat_Broadcast_private_chat_info);
			m_DicPrototype[ID_S2C_Chat_Broadcast_channel_chat_info] = typeof(Proto_S2C_Chat_Broadcast_channel_chat_info);
			m_DicPrototype[ID_S2C_Chat_Send_voice_msg] = typeof(Proto_S2C_Chat_Send_voice_msg);
			m_DicPrototype[ID_S2C_Chat_Ret_contrct] = typeof(Proto_S2C_Chat_Ret_contrct);
			m_DicPrototype[ID_S2C_Pvp_Pvp_sign] = typeof(Proto_S2C_Pvp_Pvp_sign);
			m_DicPrototype[ID_S2C_Pvp_Victory_1v1] = typeof(Proto_S2C_Pvp_Victory_1v1);
			m_DicPrototype[ID_S2C_Pvp_Victory_3v3] = typeof(Proto_S2C_Pvp_Victory_3v3);
			m_DicPrototype[ID_S2C_Pvp_Pvp_exit] = typeof(Proto_S2C_Pvp_Pvp_exit);
			m_DicPrototype[ID_S2C_Pvp_RetRoleInfo] = typeof(Proto_S2C_Pvp_RetRoleInfo);
			m_DicPrototype[ID_S2C_Pvp_RetRobotInfo] = typeof(Proto_S2C_Pvp_RetRobotInfo);
			m_DicPrototype[ID_S2C_Pvp_RetPanelInfo] = typeof(Proto_S2C_Pvp_RetPanelInfo);
			m_DicPrototype[ID_S2C_Pvp_Ret5v5PanelInfo] = typeof(Proto_S2C_Pvp_Ret5v5PanelInfo);
			m_DicPrototype[ID_S2C_Common_Send_info] = typeof(Proto_S2C_Common_Send_info);
			m_DicPrototype[ID_S2C_Common_Exchange_cdkey] = typeof(Proto_S2C_Common_Exchange_cdkey);
			m_DicPrototype[ID_S2C_Team_Team_info] = typeof(Proto_S2C_Team_Team_info);
			m_DicPrototype[ID_S2C_Team_Create_result] = typeof(Proto_S2C_Team_Create_result);
			m_DicPrototype[ID_S2C_Team_Friend_list] = typeof(Proto_S2C_Team_Friend_list);
			m_DicPrototype[ID_S2C_Team_Join_result] = typeof(Proto_S2C_Team_Join_result);
			m_DicPrototype[ID_S2C_Team_Send_invite] = typeof(Proto_S2C_Team_Send_invite);
			m_DicPrototype[ID_S2C_Team_Match] = typeof(Proto_S2C_Team_Match);
			m_DicPrototype[ID_S2C_Team_Match_sucess] = typeof(Proto_S2C_Team_Match_sucess);
			m_DicPrototype[ID_S2C_Team_Choose_skill_proto] = typeof(Proto_S2C_Team_Choose_skill_proto);
			m_DicPrototype[ID_S2C_Team_Ret_team_id] = typeof(Proto_S2C_Team_Ret_team_id);
			m_DicPrototype[ID_S2C_Bubble_Ret_bubble] = typeof(Proto_S2C_Bubble_Ret_bubble);
			m_DicPrototype[ID_S2C_Sysmsg_Brocast] = typeof(Proto_S2C_Sysmsg_Brocast);
			m_DicPrototype[ID_S2C_Robbase_Rob_info] = typeof(Proto_S2C_Robbase_Rob_info);
			m_DicPrototype[ID_S2C_Robbase_Score_change] = typeof(Proto_S2C_Robbase_Score_change);
			m_DicPrototype[ID_S2C_Robbase_Kill_change] = typeof(Proto_S2C_Robbase_Kill_change);
			m_DicPrototype[ID_S2C_Robbase_Victory] = typeof(Proto_S2C_Robbase_Victory);
			m_DicPrototype[ID_S2C_Robbase_Leave_award] = typeof(Proto_S2C_Robbase_Leave_award);
			m_DicPrototype[ID_S2C_Robbase_Base_info] = typeof(Proto_S2C_Robbase_Base_info);
			m_DicPrototype[ID_S2C_Robbase_Refresh_carrier] = typeof(Proto_S2C_Robbase_Refresh_carrier);
			m_DicPrototype[ID_S2C_Robbase_Read_begin] = typeof(Proto_S2C_Robbase_Read_begin);
			m_DicPrototype[ID_S2C_Robbase_Read_break] = typeof(Proto_S2C_Robbase_Read_break);
			m_DicPrototype[ID_S2C_Robbase_Single_rob_info] = typeof(Proto_S2C_Robbase_Single_rob_info);
			m_DicPrototype[ID_S2C_Shop_Exchange] = typeof(Proto_S2C_Shop_Exchange);
			m_DicPrototype[ID_S2C_Shop_Change_gun] = typeof(Proto_S2C_Shop_Change_gun);
			m_DicPrototype[ID_S2C_Rank_RetRankInfo] = typeof(Proto_S2C_Rank_RetRankInfo);
			m_DicPrototype[ID_S2C_Rank_Season_end] = typeof(Proto_S2C_Rank_Season_end);
			m_DicPrototype[ID_S2C_Act_RspInfo] = typeof(Proto_S2C_Act_RspInfo);
			m_DicPrototype[ID_S2C_Act_RspGetReward] = typeof(Proto_S2C_Act_RspGetReward);
			m_DicPrototype[ID_S2C_Act_RspGetDoublePoint] = typeof(Proto_S2C_Act_RspGetDoublePoint);
			m_DicPrototype[ID_S2C_Act_RspFreezeDoublePoint] = typeof(Proto_S2C_Act_RspFreezeDoublePoint);
			m_DicPrototype[ID_S2C_Act_NtfUpdateAct] = typeof(Proto_S2C_Act_NtfUpdateAct);
			m_DicPrototype[ID_S2C_Act_NtfUpdateProgress] = typeof(Proto_S2C_Act_NtfUpdateProgress);
			m_DicPrototype[ID_S2C_Act_NtfDoublePointChg] = typeof(Proto_S2C_Act_NtfDoublePointChg);
			// Last entry. Each ID field declared above has exactly one matching line in this list.
			// An ID added without a line here stays declared but never resolves.
			m_DicPrototype[ID_S2C_Act_NtfDoubleCardUse] = typeof(Proto_S2C_Act_NtfDoubleCardUse);
		}
		
		/// <summary>
		/// Resolves an ID to a ready ProtoBase object. GetProto(258) returns a new
		/// Proto_S2C_Login_Login on each call. GetProto(357) builds a Proto_S2C_Login_Heart the
		/// first time and returns that same object on every later call. GetProto(259), which is not
		/// registered, returns null. Callers must check for null before using the result.
		/// </summary>
		public ProtoBase GetProto(int uiProtoID)
		{
			// Starts as null so that a failed lookup below leaves a value the null check can test.
			Type tProtoType = null;
			// On a missing key, TryGetValue sets tProtoType to null. The null check below turns an
			// unknown ID into a null return. The dictionary indexer would throw
			// KeyNotFoundException instead.
			m_DicPrototype.TryGetValue(uiProtoID, out tProtoType);
			if (tProtoType != null)
			{
				ProtoBase tProtoBase = null;
				// Once cached, the heartbeat object is returned without reflection, which skips
				// the CreateInstance call for every heartbeat request after the first.
				if (uiProtoID == ProtoMap.ID_S2C_Login_Heart && m_kProtoHeart != null)
				{
					tProtoBase = m_kProtoHeart;
				}
				else
				{
					// Activator.CreateInstance needs a parameterless constructor on the registered
					// type and throws if there is none. The as cast gives null instead of throwing
					// when the type does not derive from ProtoBase, and that null is what gets
					// returned.
					tProtoBase = Activator.CreateInstance(tProtoType) as ProtoBase;
					// Reached only on a heartbeat request while the cache is still null. The new
					// object is stored so the branch above serves all later requests. If the cast
					// above yielded null, the cache stays null and the next heartbeat request
					// tries again.
					if(uiProtoID == ProtoMap.ID_S2C_Login_Heart && m_kProtoHeart == null)
					{
						m_kProtoHeart = tProtoBase;
					}
				}
				// Results for other IDs are fresh objects, one per call. A heartbeat result is the
				// shared cached object, so any two heartbeat results are the same reference.
				return tProtoBase;
			}
			// Every unregistered ID ends here, including negative values and any value between
			// listed IDs, such as 259 or 262.
			return null;
		}
    }
}
