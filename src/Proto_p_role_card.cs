/*
 * Keeps a role's id, star level, name and proto, a counted list of default cards and one cost
 * card, where each card is a Proto_p_award_info. read and write send the list as a 16-bit count
 * and its entries, followed by the single cost card, which has no count.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Engine;

public class Proto_p_role_card : ProtoBase
{
	public int roleId = 0;
	public sbyte starLv = 0;
	public string roleName;
	public sbyte roleProto = 0;
	public List<Proto_p_award_info> default_cards = new List<Proto_p_award_info>();
	public Proto_p_award_info cost_card = new Proto_p_award_info();
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_role_card() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		Int16 default_cardsCnt = 0;
		Int32 default_cardsI = 0;
		roleId = kByte.ReadInt();
		starLv = kByte.ReadByte();
		roleName = kByte.ReadString();
		roleProto = kByte.ReadByte();
		default_cardsCnt = kByte.ReadShort();
		for (default_cardsI = 0; default_cardsI < default_cardsCnt; default_cardsI++) {
			Proto_p_award_info nDefault_cards = new Proto_p_award_info();
			nDefault_cards.read(kByte);
			default_cards.Add(nDefault_cards);
		}
		// cost_card is read in place after the list, so it always fills one award record at the
		// end.
		cost_card.read(kByte);
	}
	
	public override void write(ByteArray kByte) {
		Int16 default_cardsCnt = 0;
		Int32 default_cardsI = 0;
		kByte.WriteInt(roleId);
		kByte.WriteByte(starLv);
		kByte.WriteString(roleName);
		kByte.WriteByte(roleProto);
		// The count is cast to Int16, so at most 32767 default cards round-trip.
		default_cardsCnt = (Int16)default_cards.Count;
		kByte.WriteShort(default_cardsCnt);
		for (default_cardsI = 0; default_cardsI < default_cardsCnt; default_cardsI++) {
			default_cards[default_cardsI].write(kByte);
		}
		cost_card.write(kByte);
	}
}
