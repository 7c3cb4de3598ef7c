/*
 * Decodes module 8 messages: a mail list, a single new mail, and an attachment reply. Each read
 * calls base.read and then fills fields in received order, and protocol ids follow
 * module*256+message, for example 8*256+101=2149.
 */
using UnityEngine;
using System.Collections.Generic;

public class Proto_S2C_Mail_Get_list : ProtoBase
{
	public List<Proto_p_mail_info> list = new List<Proto_p_mail_info>();
	public Proto_S2C_Mail_Get_list()
	{
		m_ModId = 8;
		m_MsgId = 101;
		m_ProtoId = 2149;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		short _listLen = 0;
		int indexList = 0;
		// This count gives the number of mail records. Each Proto_p_mail_info consumes its own
		// bytes before the next is created and appended.
		_listLen = kByte.ReadShort();
		for(indexList = 0; indexList < _listLen; indexList++)
		{
			Proto_p_mail_info data = new Proto_p_mail_info();
			data.read(kByte);
			list.Add(data);
		};
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Mail_Notice_new_mail : ProtoBase
{
	public Proto_p_mail_info mail = new Proto_p_mail_info();
	public Proto_S2C_Mail_Notice_new_mail()
	{
		m_ModId = 8;
		m_MsgId = 102;
		m_ProtoId = 2150;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		// The whole message body is one mail record, read into the instance made at construction.
		mail.read(kByte);
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Mail_Rsp_get_attachments : ProtoBase
{
	public sbyte result;
	public int mailId;
	public Proto_S2C_Mail_Rsp_get_attachments()
	{
		m_ModId = 8;
		m_MsgId = 103;
		m_ProtoId = 2151;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		result = kByte.ReadByte();
		// result is a single byte and comes before the int mailId.
		mailId = kByte.ReadInt();
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}
