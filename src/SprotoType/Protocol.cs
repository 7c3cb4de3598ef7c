/*
 * Builds one table that maps every battle message tag to its nested marker class and its
 * SprotoType request type, plus a response type for calls that get a reply. All registration
 * happens once, in the private constructor run by the static Instance field, so code that looks up
 * a message by tag must go through Instance. The nested classes carry nothing but the Tag number.
 * The payload classes of the same names live in the SprotoType namespace, which is why every data
 * type in the constructor is written with that prefix.
 */
using Sproto;

/// <summary>
/// The battle protocol: a nested class per RPC holding its tag, and per tag the SprotoType request
/// and response types in Protocol.Instance.Protocol. cs_* go from the client (1-15), sc_* are pushed
/// by the server (101-127); a message without a response type gets no reply.
/// </summary>
public class Protocol : ProtocolBase
{
	/// <summary>
	/// Created when the Protocol type is first used; being static readonly, the reference is set
	/// once and the registrations below run once.
	/// </summary>
	public static readonly Protocol Instance = new Protocol();

	/// <summary>
	/// Every message follows the same order: SetProtocol with the marker class, then SetRequest,
	/// then SetResponse only when the call has a reply. Adding a message means adding its marker
	/// class with a new Tag below and a matching group here; a marker class that is not registered
	/// here has no request or response type attached.
	/// </summary>
	private Protocol()
	{
		// Inside this class the bare name cs_login is the nested marker class, while
		// SprotoType.cs_login.request is the payload; without the prefix the name would point at
		// the marker, which has no request type.
		Protocol.SetProtocol<cs_login>(cs_login.Tag);
		Protocol.SetRequest<SprotoType.cs_login.request>(cs_login.Tag);
		Protocol.SetResponse<SprotoType.cs_login.response>(cs_login.Tag);
		Protocol.SetProtocol<cs_match>(cs_match.Tag);
		Protocol.SetRequest<SprotoType.cs_match.request>(cs_match.Tag);
		Protocol.SetResponse<SprotoType.cs_match.response>(cs_match.Tag);
		Protocol.SetProtocol<cs_cancel_match>(cs_cancel_match.Tag);
		Protocol.SetRequest<SprotoType.cs_cancel_match.request>(cs_cancel_match.Tag);
		Protocol.SetResponse<SprotoType.cs_cancel_match.response>(cs_cancel_match.Tag);
		Protocol.SetProtocol<cs_enter_room>(cs_enter_room.Tag);
		Protocol.SetRequest<SprotoType.cs_enter_room.request>(cs_enter_room.Tag);
		Protocol.SetResponse<SprotoType.cs_enter_room.response>(cs_enter_room.Tag);
		Protocol.SetProtocol<cs_enter_scene>(cs_enter_scene.Tag);
		Protocol.SetRequest<SprotoType.cs_enter_scene.request>(cs_enter_scene.Tag);
		Protocol.SetResponse<SprotoType.cs_enter_scene.response>(cs_enter_scene.Tag);
		Protocol.SetProtocol<cs_ping>(cs_ping.Tag);
		Protocol.SetRequest<SprotoType.cs_ping.request>(cs_ping.Tag);
		Protocol.SetResponse<SprotoType.cs_ping.response>(cs_ping.Tag);
		// cs_tick_check registers both directions with types whose two fields share the same tags,
		// so the reply reads with the same field meanings as the request.
		Protocol.SetProtocol<cs_tick_check>(cs_tick_check.Tag);
		Protocol.SetRequest<SprotoType.cs_tick_check.request>(cs_tick_check.Tag);
		Protocol.SetResponse<SprotoType.cs_tick_check.response>(cs_tick_check.Tag);
		// From here to cs_announce_action the client messages register only a request type:
		// movement, skill movement, aim and action announcements go out with no response type
		// attached.
		Protocol.SetProtocol<cs_player_move>(cs_player_move.Tag);
		Protocol.SetRequest<SprotoType.cs_player_move.request>(cs_player_move.Tag);
		Protocol.SetProtocol<cs_skill_move_start>(cs_skill_move_start.Tag);
		Protocol.SetRequest<SprotoType.cs_skill_move_start.request>(cs_skill_move_start.Tag);
		Protocol.SetProtocol<cs_skill_move_stop>(cs_skill_move_stop.Tag);
		Protocol.SetRequest<SprotoType.cs_skill_move_stop.request>(cs_skill_move_stop.Tag);
		Protocol.SetProtocol<cs_aim>(cs_aim.Tag);
		Protocol.SetRequest<SprotoType.cs_aim.request>(cs_aim.Tag);
		Protocol.SetProtocol<cs_announce_action>(cs_announce_action.Tag);
		Protocol.SetRequest<SprotoType.cs_announce_action.request>(cs_announce_action.Tag);
		// Reconnect and re-enter each take a reply again, as do logout and collect below.
		Protocol.SetProtocol<cs_reconnect>(cs_reconnect.Tag);
		Protocol.SetRequest<SprotoType.cs_reconnect.request>(cs_reconnect.Tag);
		Protocol.SetResponse<SprotoType.cs_reconnect.response>(cs_reconnect.Tag);
		Protocol.SetProtocol<cs_reenter_room>(cs_reenter_room.Tag);
		Protocol.SetRequest<SprotoType.cs_reenter_room.request>(cs_reenter_room.Tag);
		Protocol.SetResponse<SprotoType.cs_reenter_room.response>(cs_reenter_room.Tag);
		Protocol.SetProtocol<cs_logout>(cs_logout.Tag);
		Protocol.SetRequest<SprotoType.cs_logout.request>(cs_logout.Tag);
		Protocol.SetResponse<SprotoType.cs_logout.response>(cs_logout.Tag);
		Protocol.SetProtocol<cs_collect>(cs_collect.Tag);
		Protocol.SetRequest<SprotoType.cs_collect.request>(cs_collect.Tag);
		Protocol.SetResponse<SprotoType.cs_collect.response>(cs_collect.Tag);
		// Every server-pushed message registers a request type only, so none of the sc_* messages
		// has a response type in this table.
		Protocol.SetProtocol<sc_match_progress>(sc_match_progress.Tag);
		Protocol.SetRequest<SprotoType.sc_match_progress.request>(sc_match_progress.Tag);
		Protocol.SetProtocol<sc_cancel_match>(sc_cancel_match.Tag);
		Protocol.SetRequest<SprotoType.sc_cancel_match.request>(sc_cancel_match.Tag);
		Protocol.SetProtocol<sc_make_robot>(sc_make_robot.Tag);
		Protocol.SetRequest<SprotoType.sc_make_robot.request>(sc_make_robot.Tag);
		Protocol.SetProtocol<sc_room_match>(sc_room_match.Tag);
		Protocol.SetRequest<SprotoType.sc_room_match.request>(sc_room_match.Tag);
		Protocol.SetProtocol<sc_room_status>(sc_room_status.Tag);
		Protocol.SetRequest<SprotoType.sc_room_status.request>(sc_room_status.Tag);
		Protocol.SetProtocol<sc_object_info>(sc_object_info.Tag);
		Protocol.SetRequest<SprotoType.sc_object_info.request>(sc_object_info.Tag);
		Protocol.SetProtocol<sc_del_object>(sc_del_object.Tag);
		Protocol.SetRequest<SprotoType.sc_del_object.request>(sc_del_object.Tag);
		Protocol.SetProtocol<sc_obj_move>(sc_obj_move.Tag);
		Protocol.SetRequest<SprotoType.sc_obj_move.request>(sc_obj_move.Tag);
		Protocol.SetProtocol<sc_player_run_reply>(sc_player_run_reply.Tag);
		Protocol.SetRequest<SprotoType.sc_player_run_reply.request>(sc_player_run_reply.Tag);
		Protocol.SetProtocol<sc_reposition>(sc_reposition.Tag);
		Protocol.SetRequest<SprotoType.sc_reposition.request>(sc_reposition.Tag);
		// sc_aim and sc_announce_action share their names with client messages but have their own
		// tags, 111 and 121 against 11 and 12, so each direction is registered separately.
		Protocol.SetProtocol<sc_aim>(sc_aim.Tag);
		Protocol.SetRequest<SprotoType.sc_aim.request>(sc_aim.Tag);
		Protocol.SetProtocol<sc_obj_skill_use>(sc_obj_skill_use.Tag);
		Protocol.SetRequest<SprotoType.sc_obj_skill_use.request>(sc_obj_skill_use.Tag);
		Protocol.SetProtocol<sc_object_attr_change>(sc_object_attr_change.Tag);
		Protocol.SetRequest<SprotoType.sc_object_attr_change.request>(sc_object_attr_change.Tag);
		Protocol.SetProtocol<sc_object_die>(sc_object_die.Tag);
		Protocol.SetRequest<SprotoType.sc_object_die.request>(sc_object_die.Tag);
		Protocol.SetProtocol<sc_obj_relive>(sc_obj_relive.Tag);
		Protocol.SetRequest<SprotoType.sc_obj_relive.request>(sc_obj_relive.Tag);
		Protocol.SetProtocol<sc_obj_born>(sc_obj_born.Tag);
		Protocol.SetRequest<SprotoType.sc_obj_born.request>(sc_obj_born.Tag);
		Protocol.SetProtocol<sc_obj_buff_on>(sc_obj_buff_on.Tag);
		Protocol.SetRequest<SprotoType.sc_obj_buff_on.request>(sc_obj_buff_on.Tag);
		Protocol.SetProtocol<sc_obj_buff_off>(sc_obj_buff_off.Tag);
		Protocol.SetRequest<SprotoType.sc_obj_buff_off.request>(sc_obj_buff_off.Tag);
		Protocol.SetProtocol<sc_update_assists>(sc_update_assists.Tag);
		Protocol.SetRequest<SprotoType.sc_update_assists.request>(sc_update_assists.Tag);
		Protocol.SetProtocol<sc_battle_achieve>(sc_battle_achieve.Tag);
		Protocol.SetRequest<SprotoType.sc_battle_achieve.request>(sc_battle_achieve.Tag);
		Protocol.SetProtocol<sc_announce_action>(sc_announce_action.Tag);
		Protocol.SetRequest<SprotoType.sc_announce_action.request>(sc_announce_action.Tag);
		Protocol.SetProtocol<sc_bounty_data>(sc_bounty_data.Tag);
		Protocol.SetRequest<SprotoType.sc_bounty_data.request>(sc_bounty_data.Tag);
		Protocol.SetProtocol<sc_sync_team_res>(sc_sync_team_res.Tag);
		Protocol.SetRequest<SprotoType.sc_sync_team_res.request>(sc_sync_team_res.Tag);
		Protocol.SetProtocol<sc_sync_res_area>(sc_sync_res_area.Tag);
		Protocol.SetRequest<SprotoType.sc_sync_res_area.request>(sc_sync_res_area.Tag);
		Protocol.SetProtocol<sc_seize_res_area>(sc_seize_res_area.Tag);
		Protocol.SetRequest<SprotoType.sc_seize_res_area.request>(sc_seize_res_area.Tag);
		Protocol.SetProtocol<sc_rank_list>(sc_rank_list.Tag);
		Protocol.SetRequest<SprotoType.sc_rank_list.request>(sc_rank_list.Tag);
		Protocol.SetProtocol<sc_game_result>(sc_game_result.Tag);
		Protocol.SetRequest<SprotoType.sc_game_result.request>(sc_game_result.Tag);
	}

	/// <summary>
	/// Marker classes: each exists only to carry its Tag, the number that names the message and
	/// keys every registration above, so each value must stay distinct across both groups.
	/// </summary>
	public class cs_login { public const int Tag = 1; }
	public class cs_match { public const int Tag = 2; }
	public class cs_cancel_match { public const int Tag = 3; }
	public class cs_enter_room { public const int Tag = 4; }
	public class cs_enter_scene { public const int Tag = 5; }
	public class cs_ping { public const int Tag = 6; }
	public class cs_tick_check { public const int Tag = 7; }
	public class cs_player_move { public const int Tag = 8; }
	public class cs_skill_move_start { public const int Tag = 9; }
	public class cs_skill_move_stop { public const int Tag = 10; }
	public class cs_aim { public const int Tag = 11; }
	public class cs_announce_action { public const int Tag = 12; }
	public class cs_reconnect { public const int Tag = 13; }
	public class cs_reenter_room { public const int Tag = 14; }
	public class cs_logout { public const int Tag = 15; }
	public class cs_collect { public const int Tag = 16; }
	/// <summary>
	/// Server-pushed tags form a separate block running consecutively from 101 to 127, so the two
	/// groups cannot collide while client tags stay below 101.
	/// </summary>
	public class sc_match_progress { public const int Tag = 101; }
	public class sc_cancel_match { public const int Tag = 102; }
	public class sc_make_robot { public const int Tag = 103; }
	public class sc_room_match { public const int Tag = 104; }
	public class sc_room_status { public const int Tag = 105; }
	public class sc_object_info { public const int Tag = 106; }
	public class sc_del_object { public const int Tag = 107; }
	public class sc_obj_move { public const int Tag = 108; }
	public class sc_player_run_reply { public const int Tag = 109; }
	public class sc_reposition { public const int Tag = 110; }
	public class sc_aim { public const int Tag = 111; }
	public class sc_obj_skill_use { public const int Tag = 112; }
	public class sc_object_attr_change { public const int Tag = 113; }
	public class sc_object_die { public const int Tag = 114; }
	public class sc_obj_relive { public const int Tag = 115; }
	public class sc_obj_born { public const int Tag = 116; }
	public class sc_obj_buff_on { public const int Tag = 117; }
	public class sc_obj_buff_off { public const int Tag = 118; }
	public class sc_update_assists { public const int Tag = 119; }
	public class sc_battle_achieve { public const int Tag = 120; }
	public class sc_announce_action { public const int Tag = 121; }
	public class sc_bounty_data { public const int Tag = 122; }
	public class sc_sync_team_res { public const int Tag = 123; }
	public class sc_sync_res_area { public const int Tag = 124; }
	public class sc_seize_res_area { public const int Tag = 125; }
	public class sc_rank_list { public const int Tag = 126; }
	public class sc_game_result { public const int Tag = 127; }
}
