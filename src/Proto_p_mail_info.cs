/*
 * Keeps a mail's id, title, content, time, two status bytes and a list of
 * Proto_p_mail_attachment_info. read and write move them through a ByteArray in that order, with
 * the list sent as a 16-bit count followed by each attachment's record.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Engine;

public class Proto_p_mail_info : ProtoBase
{
	public int mailId = 0;
	public string title;
	public string content;
	public int time = 0;
	/// <summary>
	/// isread and isgot are stored as signed bytes, not as bool.
	/// </summary>
	public sbyte isread = 0;
	public sbyte isgot = 0;
	public List<Proto_p_mail_attachment_info> attachments = new List<Proto_p_mail_attachment_info>();
	public static string FULL_NAME = MethodBase.GetCurrentMethod().DeclaringType.FullName; //resharper Check
	public Proto_p_mail_info() {
	}
	public override void read(ByteArray kByte) {
		base.read(kByte);
		Int16 attachmentsCnt = 0;
		Int32 attachmentsI = 0;
		mailId = kByte.ReadInt();
		title = kByte.ReadString();
		content = kByte.ReadString();
		time = kByte.ReadInt();
		isread = kByte.ReadByte();
		isgot = kByte.ReadByte();
		attachmentsCnt = kByte.ReadShort();
		// Attachments are appended to the existing list, so read expects a fresh instance.
		for (attachmentsI = 0; attachmentsI < attachmentsCnt; attachmentsI++) {
			Proto_p_mail_attachment_info nAttachments = new Proto_p_mail_attachment_info();
			nAttachments.read(kByte);
			attachments.Add(nAttachments);
		}
	}
	
	public override void write(ByteArray kByte) {
		Int16 attachmentsCnt = 0;
		Int32 attachmentsI = 0;
		kByte.WriteInt(mailId);
		kByte.WriteString(title);
		kByte.WriteString(content);
		kByte.WriteInt(time);
		kByte.WriteByte(isread);
		kByte.WriteByte(isgot);
		// The attachment count is cast to Int16, so at most 32767 attachments round-trip.
		attachmentsCnt = (Int16)attachments.Count;
		kByte.WriteShort(attachmentsCnt);
		for (attachmentsI = 0; attachmentsI < attachmentsCnt; attachmentsI++) {
			attachments[attachmentsI].write(kByte);
		}
	}
}
