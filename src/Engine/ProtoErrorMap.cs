/*
 * Maps integer result codes from protocol replies to Chinese display texts for the player. The
 * constructor fills one dictionary with every known code, grouped in numeric bands by game
 * feature. GetErrorMsg is the only read path: it looks a code up, falls back to a generic text
 * carrying the raw number when the code is absent, then substitutes positional arguments into any
 * {0}, {1} placeholders. The table is filled once per instance and is not changed afterward, so
 * lookups need nothing beyond construction.
 */
using System;
using System.Collections.Generic;

namespace Engine
{
	/// <summary>
	/// Derives from the generic Singleton base with itself as the type argument; this class defines
	/// only the table and one lookup method.
	/// </summary>
	public class ProtoErrorMap : Singleton<ProtoErrorMap>
	{
		/// <summary>
		/// Keyed by result code; values are final display strings, and one of them contains a {0}
		/// placeholder that GetErrorMsg fills. Codes with no entry here, such as the gaps at 225 or
		/// 1056, reach the fallback text instead.
		/// </summary>
		private Dictionary<int, string> m_DicErrorMsg = new Dictionary<int, string>();

        /// <summary>
        /// Every entry is written through the indexer, which overwrites on a repeated key instead
        /// of throwing as Add would, so a later line for the same code would silently replace an
        /// earlier one.
        /// </summary>
        public ProtoErrorMap()
		{
			// Codes 1 to 134 cover general, login, account, character and stamina results; 1 and
			// 111 share the same text, so a caller cannot tell them apart by message alone.
			m_DicErrorMsg[1] = "系统错误";
			m_DicErrorMsg[100] = "客户端和服务器版本不一致，请更新最新客户端";
			m_DicErrorMsg[101] = "数据库错误";
			m_DicErrorMsg[102] = "帐号名太长或短";
			m_DicErrorMsg[103] = "帐号不存在";
			m_DicErrorMsg[104] = "名字长度不能低于2个字";
			m_DicErrorMsg[105] = "帐号被临时锁定，请稍候登陆";
			m_DicErrorMsg[106] = "角色名被使用";
			m_DicErrorMsg[107] = "帐号id生成出错";
			m_DicErrorMsg[108] = "服务器角色创建数量到达上限";
			m_DicErrorMsg[109] = "帐号创建错误";
			m_DicErrorMsg[110] = "未知协议";
			m_DicErrorMsg[111] = "系统错误";
			m_DicErrorMsg[112] = "创建角色数量超过上限";
			m_DicErrorMsg[113] = "角色等级不足";
			m_DicErrorMsg[114] = "角色等级限制";
			m_DicErrorMsg[115] = "帐号已在别处登录，请重新登录";
			m_DicErrorMsg[116] = "跳转过于频繁";
			m_DicErrorMsg[117] = "登陆检测失败";
			m_DicErrorMsg[118] = "封号中";
			m_DicErrorMsg[119] = "禁言中";
			m_DicErrorMsg[120] = "不在开放时间";
			m_DicErrorMsg[121] = "已进入匹配！";
			m_DicErrorMsg[122] = "该玩家已下线";
			m_DicErrorMsg[123] = "体力充沛, 无需购买";
			m_DicErrorMsg[124] = "体力购买次数不足";
			m_DicErrorMsg[125] = "体力购买钻石不足";
			m_DicErrorMsg[126] = "钻石不足";
			m_DicErrorMsg[127] = "不是可以领取体力的时间";
			m_DicErrorMsg[128] = "已经领取过体力";
			m_DicErrorMsg[129] = "重复选角,请重新登录";
			m_DicErrorMsg[130] = "您的账号已在其它地方登录";
			m_DicErrorMsg[131] = "您的账号已被服务器踢出";
			m_DicErrorMsg[132] = "您的签名太长";
			// This entry and 134 are notices rather than failures, yet they are returned through
			// the same lookup as the error texts.
			m_DicErrorMsg[133] = "我们已收到您的反馈，感谢您的支持！";
			m_DicErrorMsg[134] = "功能暂未开放，敬请期待";
			
			// Codes 150 to 152 concern mail state.
			m_DicErrorMsg[150] = "邮件不存在";
			m_DicErrorMsg[151] = "邮件已读";
			m_DicErrorMsg[152] = "邮件已领取";
			
			
			// Codes 221 to 229 concern task conditions; 225 has no entry and yields the fallback
			// text.
			m_DicErrorMsg[221] = "任务id不存在";
			m_DicErrorMsg[222] = "任务条件未达成";
			m_DicErrorMsg[223] = "任务不能放弃";
			m_DicErrorMsg[224] = "没有达成任务完成条件";
			m_DicErrorMsg[226] = "没有达成任务领取条件";
			m_DicErrorMsg[227] = "该任务不在进行中";
			m_DicErrorMsg[228] = "道具数量不足";
			m_DicErrorMsg[229] = "任务无法提交";
			
			// Codes 250 and 251 cover voice id and message length limits.
			m_DicErrorMsg[250] = "声音id不存在";
			m_DicErrorMsg[251] = "消息长度超过限制";
			
			// Codes 270 to 322 cover bag, item, crafting, gem, enhancement and fashion results;
			// 280, 281 and 298 report success even though they are served by GetErrorMsg.
			m_DicErrorMsg[270] = "背包格子不足";
			m_DicErrorMsg[271] = "物品不存在";
			m_DicErrorMsg[272] = "职业不符合";
			m_DicErrorMsg[273] = "宠物装备";
			m_DicErrorMsg[274] = "合成配方不存在";
			m_DicErrorMsg[275] = "超过最大物品堆叠";
			m_DicErrorMsg[276] = "合成材料不足";
			m_DicErrorMsg[277] = "强化配置不存在";
			m_DicErrorMsg[278] = "到达强化等级上限";
			m_DicErrorMsg[279] = "升级芯片不足";
			m_DicErrorMsg[280] = "宝石镶嵌成功";
			m_DicErrorMsg[281] = "宝石卸载成功";
			m_DicErrorMsg[282] = "宝石镶嵌位置错误";
			m_DicErrorMsg[283] = "物品堆叠错误";
			m_DicErrorMsg[284] = "宝石类型冲突";
			m_DicErrorMsg[285] = "装备等级不足";
			m_DicErrorMsg[286] = "物品不是装备";
			m_DicErrorMsg[287] = "物品品质不符合";
			m_DicErrorMsg[288] = "超出物品最大升星";
			m_DicErrorMsg[289] = "不能分解枪械";
			m_DicErrorMsg[290] = "淬炼石不足";
			m_DicErrorMsg[291] = "合成失败";
			m_DicErrorMsg[292] = "物品已绑定玩家";
			m_DicErrorMsg[293] = "玩家等级不足";
			m_DicErrorMsg[294] = "开孔位置错误";
			m_DicErrorMsg[295] = "开孔配置不存在";
			// Codes 295 and 296 carry identical text.
			m_DicErrorMsg[296] = "开孔配置不存在";
			m_DicErrorMsg[297] = "已开孔";
			m_DicErrorMsg[298] = "开孔成功";
			m_DicErrorMsg[299] = "请先开孔";
			m_DicErrorMsg[300] = "兑换材料不足";
			m_DicErrorMsg[301] = "洗练数据异常";
			m_DicErrorMsg[302] = "能量粉尘不足";
			m_DicErrorMsg[303] = "背包数据异常";
			m_DicErrorMsg[304] = "装备不能拆卸";
			m_DicErrorMsg[305] = "已拥有该时装";
			m_DicErrorMsg[306] = "升级上限";
			m_DicErrorMsg[307] = "请先装备升级";
			m_DicErrorMsg[308] = "进阶到达上限";
			m_DicErrorMsg[309] = "进阶材料不足";
			m_DicErrorMsg[310] = "升级材料不足";
			// This text starts with a space, which GetErrorMsg returns unchanged.
			m_DicErrorMsg[311] = " 请在背包内选择对应的道具";
			m_DicErrorMsg[312] = "时装已操作";
			m_DicErrorMsg[313] = "时装已存在";
			m_DicErrorMsg[314] = "时装材料不足";
			m_DicErrorMsg[315] = "时装失效";
			m_DicErrorMsg[316] = "改名卡不足，请去商城购买";
			m_DicErrorMsg[317] = "道具使用达到限制";
			m_DicErrorMsg[318] = "冻结双倍点数已满，无法使用道具";
			m_DicErrorMsg[319] = "背包已满，剩余道具请通过邮件查收";
			m_DicErrorMsg[320] = "装备背包已满，请及时清理";
			m_DicErrorMsg[321] = "宝石背包已满，请及时清理";
			m_DicErrorMsg[322] = "道具背包已满，请及时清理";
			
			// Codes 400 to 404 are currency shortfalls.
			m_DicErrorMsg[400] = "货币不足";
			m_DicErrorMsg[401] = "金币不足";
			m_DicErrorMsg[402] = "绑定钻石不足";
			m_DicErrorMsg[403] = "体力不足";
			m_DicErrorMsg[404] = "充值货币不足";
			
			// Codes 501 to 527 cover battles, dungeons, chapters and PVP.
			m_DicErrorMsg[501] = "没有足够的复活次数";
			m_DicErrorMsg[502] = "翻牌次数不足";
			m_DicErrorMsg[503] = "PVP玩法不存在";
			m_DicErrorMsg[504] = "战斗结果已结算";
			m_DicErrorMsg[505] = "只能在城镇中报名";
			m_DicErrorMsg[506] = "只能在城镇中进入副本";
			m_DicErrorMsg[507] = "没有完成前置任务或前置进程不能进入该副本";
			m_DicErrorMsg[508] = "不是单人副本类型";
			m_DicErrorMsg[509] = "挑战次数不足";
			m_DicErrorMsg[510] = "未达到章节开启等级";
			m_DicErrorMsg[511] = "未到开启时间";
			m_DicErrorMsg[512] = "副本不存在";
			m_DicErrorMsg[513] = "副本未通关";
			m_DicErrorMsg[514] = "无需次数限制";
			m_DicErrorMsg[515] = "有挑战次数无需购买";
			m_DicErrorMsg[516] = "无法购买挑战次数";
			m_DicErrorMsg[517] = "购买次数已达今日上限";
			m_DicErrorMsg[518] = "章节不存在";
			m_DicErrorMsg[519] = "章节无奖励";
			m_DicErrorMsg[520] = "章节评级未达到要求";
			m_DicErrorMsg[521] = "章节奖励已领";
			m_DicErrorMsg[522] = "仲裁不符";
			m_DicErrorMsg[523] = "不处于城镇中";
			m_DicErrorMsg[524] = "不处于副本中";
			m_DicErrorMsg[525] = "";
			m_DicErrorMsg[526] = "1v1玩家不存在";
            m_DicErrorMsg[527] = "该基地没有此载具";

            
            // 队伍
			m_DicErrorMsg[651] = "没有队伍";
			// Codes 651 to 667 cover team operations, under the existing team label above.
			m_DicErrorMsg[652] = "队伍Id已解散或不存在";
			m_DicErrorMsg[653] = "队员拒绝进入";
			m_DicErrorMsg[654] = "已有队伍";
			m_DicErrorMsg[655] = "队伍人数不足";
			m_DicErrorMsg[656] = "队伍人数已满";
			m_DicErrorMsg[657] = "你不是队长";
			m_DicErrorMsg[658] = "未选择场景";
			m_DicErrorMsg[659] = "请求过期";
			m_DicErrorMsg[660] = "队伍正在等待其他玩家响应/或PVP匹配 无法进入副本";
			m_DicErrorMsg[661] = "玩家不在队伍中";
			m_DicErrorMsg[662] = "玩家离线";
			m_DicErrorMsg[663] = "不允许组队";
            m_DicErrorMsg[664] = "组队闯关次数已满";
            m_DicErrorMsg[665] = "场景未开放";
            m_DicErrorMsg[666] = "队伍正在战斗中";
            m_DicErrorMsg[667] = "已加入队伍";

			// Codes 701 to 704 concern consignment listings.
			m_DicErrorMsg[701] = "超出最大寄售数量限制";
			m_DicErrorMsg[702] = "该物品不存在";
			m_DicErrorMsg[703] = "物品价格不合法";
			m_DicErrorMsg[704] = "物品数量不足";
			
			// Codes 751 to 755 cover task rewards and activity points, a separate band from 221 to
			// 229.
			m_DicErrorMsg[751] = "任务未完成";
			m_DicErrorMsg[752] = "任务奖励已领取";
			m_DicErrorMsg[753] = "任务不存在";
			m_DicErrorMsg[754] = "活跃度不足";
			m_DicErrorMsg[755] = "活跃奖励已领取";
			
			m_DicErrorMsg[801] = "技能不存在";
			
			// Codes 901 to 906 cover daily sign-in and cumulative login rewards.
			m_DicErrorMsg[901] = "今天已签到过";
			m_DicErrorMsg[902] = "奖励已领取过";
			m_DicErrorMsg[903] = "累计登陆天数不足,不能领取";
			m_DicErrorMsg[904] = "没有该累计天数的奖励";
			m_DicErrorMsg[905] = "累计天数不足";
			m_DicErrorMsg[906] = "不是七日内";
			
			// Codes 951 to 955 hold the same texts as 1451 to 1455; only 956 and 1456 differ.
			m_DicErrorMsg[951] = "爬塔关卡不存在";
			m_DicErrorMsg[952] = "玩家等级不足";
			m_DicErrorMsg[953] = "无重置次数";
			m_DicErrorMsg[954] = "无挑战次数";
			m_DicErrorMsg[955] = "已通关";
			m_DicErrorMsg[956] = "非爬塔关卡";
			
			// Codes 1001 to 1013 cover activation code redemption; 1006 repeats the text of code
			// 1.
			m_DicErrorMsg[1001] = "验证失败";
			m_DicErrorMsg[1002] = "激活码不存在";
			m_DicErrorMsg[1003] = "验证参数缺失";
			m_DicErrorMsg[1004] = "礼包物品未设置";
			m_DicErrorMsg[1005] = "兑换失败";
			m_DicErrorMsg[1006] = "系统错误";
			m_DicErrorMsg[1007] = "该激活码已作废";
			m_DicErrorMsg[1008] = "该激活码已过期";
			m_DicErrorMsg[1009] = "该激活码已被兑换";
			m_DicErrorMsg[1010] = "该激活码已被锁定";
			m_DicErrorMsg[1011] = "该激活码不可在本服使用";
			m_DicErrorMsg[1012] = "该激活码不可在本大区使用";
			m_DicErrorMsg[1013] = "该类礼包每个账号只能兑换一次";

			// Codes 1051 to 1059 cover exchange shops; 1056 has no entry.
			m_DicErrorMsg[1051] = "已达兑换上限";
			m_DicErrorMsg[1052] = "物品已经兑换过";
			m_DicErrorMsg[1053] = "钻石不足";
			m_DicErrorMsg[1054] = "开启条件未达成";
			m_DicErrorMsg[1055] = "荣誉不足";
            m_DicErrorMsg[1057] = "pvp兑换货币不足";
            m_DicErrorMsg[1058] = "友情值不足";
            m_DicErrorMsg[1059] = "该商品已下架";
            
			// Codes 1101 to 1105 concern the arena.
			m_DicErrorMsg[1101] = "奖励已领取";
			m_DicErrorMsg[1102] = "竞技场数据异常";
            m_DicErrorMsg[1103] = "挑战卷不足";
            m_DicErrorMsg[1104] = "竞技场挑战次数不足";
            m_DicErrorMsg[1105] = "请先消除竞技场cd时间";
            
            // Codes 1151 to 1155 concern gene points and level-ups.
            m_DicErrorMsg[1151] = "升级等级必须为正数";
			m_DicErrorMsg[1152] = "超过等级能够升级上限";
			m_DicErrorMsg[1153] = "基因点不够";
			m_DicErrorMsg[1154] = "无需洗点";
			m_DicErrorMsg[1155] = "钻石不够无法洗点";
			
			m_DicErrorMsg[1201] = "成员不能乱进入地图";
			m_DicErrorMsg[1202] = "请先离队";
			
			m_DicErrorMsg[1251] = "超过购买数量";
			m_DicErrorMsg[1252] = "配置不存在";
			m_DicErrorMsg[1253] = "需求等级不足";
			m_DicErrorMsg[1254] = "数据异常";
			
			// Codes 1301 to 1303 concern titles.
			m_DicErrorMsg[1301] = "称号已在使用中";
			m_DicErrorMsg[1302] = "称号未获得";
			m_DicErrorMsg[1303] = "称号装备等级不够";
			
			m_DicErrorMsg[1351] = "挑战次数已满";
			m_DicErrorMsg[1352] = "当前处于组队状态";
			
            // Codes 1400 to 1414 cover friends and stamina gifting; 1413 and 1414 differ only by
            // their trailing digit.
            m_DicErrorMsg[1400] = "玩家不存在";
            m_DicErrorMsg[1401] = "好友数量已达上限";
            m_DicErrorMsg[1402] = "对方好友数量已达上限";
            m_DicErrorMsg[1403] = "对方已在好友列表中";
            m_DicErrorMsg[1404] = "精力领取次数已达上限";
            m_DicErrorMsg[1405] = "对方没有赠送体力";
            m_DicErrorMsg[1406] = "已领取过体力";
            m_DicErrorMsg[1407] = "已赠送过体力";
            m_DicErrorMsg[1408] = "对方不是好友";
            m_DicErrorMsg[1409] = "已发送过邀请";
            m_DicErrorMsg[1410] = "对方没邀请你";
            m_DicErrorMsg[1411] = "不能添加自己";
            m_DicErrorMsg[1412] = "已经是好友了";
            m_DicErrorMsg[1413] = "好友内部错误1";
            m_DicErrorMsg[1414] = "好友内部错误2";

			m_DicErrorMsg[1451] = "爬塔关卡不存在";
			m_DicErrorMsg[1452] = "玩家等级不足";
			m_DicErrorMsg[1453] = "无重置次数";
			m_DicErrorMsg[1454] = "无挑战次数";
			m_DicErrorMsg[1455] = "已通关";
			m_DicErrorMsg[1456] = "非5v5争夺基地关卡";

			// Codes 1501 to 1580 form the largest band, covering alliance membership, impeachment,
			// crate loading, aid, skills, crafting and alliance war.
			m_DicErrorMsg[1501] = "玩家未加入联盟，不能进行此操作";
			m_DicErrorMsg[1502] = "玩家已加入联盟，不能进行此操作";
			m_DicErrorMsg[1503] = "联盟名字不合法";
			m_DicErrorMsg[1504] = "联盟公告不合法";
			m_DicErrorMsg[1505] = "金币不足无法创建联盟";
			m_DicErrorMsg[1506] = "联盟名字已存在";
			m_DicErrorMsg[1507] = "申请该联盟处于CD中";
			m_DicErrorMsg[1508] = "无权限进行此操作";
			m_DicErrorMsg[1509] = "已加入联盟，无法重复加入";
			m_DicErrorMsg[1510] = "玩家不在申请列表中";
			m_DicErrorMsg[1511] = "当前联盟人数已达到上限";
		    m_DicErrorMsg[1512] = "玩家不存在";
			m_DicErrorMsg[1513] = "联盟内还有其他成员，首领无法退出联盟";
			m_DicErrorMsg[1514] = "已经升到满级";
			m_DicErrorMsg[1515] = "升级资源不够";
			m_DicErrorMsg[1516] = "职务人数已满，无法提升";
			m_DicErrorMsg[1517] = "弹劾期间禁止禅让首领";
			m_DicErrorMsg[1518] = "对方发起弹劾期间，无法被驱逐出联盟";
			m_DicErrorMsg[1519] = "正在弹劾中不能重复弹劾";
			m_DicErrorMsg[1520] = "今日已经发起过弹劾了";
			m_DicErrorMsg[1521] = "发起弹劾至少需要加入联盟7天";
			m_DicErrorMsg[1522] = "不在弹劾期间无法投票";
			m_DicErrorMsg[1523] = "已经投过票了";
			m_DicErrorMsg[1524] = "箱子不存在";
			m_DicErrorMsg[1525] = "箱子已经被装载";
			m_DicErrorMsg[1526] = "道具数量不够无法装载";
			m_DicErrorMsg[1527] = "已经领取过额外奖励";
			m_DicErrorMsg[1528] = "还有箱子没有装载，不能领奖";
			m_DicErrorMsg[1529] = "今日求助次数不足";
			m_DicErrorMsg[1530] = "求助cd中";
			m_DicErrorMsg[1531] = "不允许援助自己";
			m_DicErrorMsg[1532] = "援助次数不够";
			m_DicErrorMsg[1533] = "求助信息已失效";
			m_DicErrorMsg[1534] = "升级联盟技能失败";
			m_DicErrorMsg[1535] = "联盟技能不能超过人物等级";
			m_DicErrorMsg[1536] = "联盟贡献不足，不能学习技能";
			m_DicErrorMsg[1537] = "金币不足，不能学习技能";
			m_DicErrorMsg[1538] = "技能未学习，不能制造";
			m_DicErrorMsg[1539] = "不是制造技能";
			m_DicErrorMsg[1540] = "可制造列表为空";
			m_DicErrorMsg[1541] = "此道具不在制造列表里";
			m_DicErrorMsg[1542] = "背包已满无法制造";
			m_DicErrorMsg[1543] = "活跃度不够无法制造";
			m_DicErrorMsg[1544] = "不在报名时期，无法报名";
			m_DicErrorMsg[1545] = "已经报名成功，不能重复报名";
			m_DicErrorMsg[1546] = "联盟成员数不足30，无法报名";
			m_DicErrorMsg[1547] = "联盟创建不足24小时，无法报名";
			m_DicErrorMsg[1548] = "本周联盟任务已接，不可重复接取";
			m_DicErrorMsg[1549] = "无法查看对手信息";
			m_DicErrorMsg[1550] = "此时段无法查看星云详细信息";
			m_DicErrorMsg[1551] = "无法查看敌方未开启星云";
			m_DicErrorMsg[1552] = "当前时间无法进行此操作";
			m_DicErrorMsg[1553] = "技能无效";
			m_DicErrorMsg[1554] = "此据点无法放置";
			m_DicErrorMsg[1555] = "联盟未报名联盟战或轮空";
			m_DicErrorMsg[1556] = "加入时间不足24小时";
			m_DicErrorMsg[1557] = "无效据点";
			m_DicErrorMsg[1558] = "据点进驻位置已满";
			m_DicErrorMsg[1559] = "正在驻守，无法驻守此据点";
			m_DicErrorMsg[1560] = "玩家未在驻守，无法撤防";
			m_DicErrorMsg[1561] = "不在组队状态";
			m_DicErrorMsg[1562] = "不是队长";
			m_DicErrorMsg[1563] = "队伍中有非联盟成员玩家";
			m_DicErrorMsg[1564] = "队伍中有人血量为0";
			m_DicErrorMsg[1565] = "据点已被占领或击溃";
            m_DicErrorMsg[1566] = "据点有人驻守无法占领";
		    m_DicErrorMsg[1567] = "玩家正在战斗或匹配中";
		    m_DicErrorMsg[1568] = "据点无法挑战";
		    m_DicErrorMsg[1569] = "据点无法挑战2";
		    m_DicErrorMsg[1570] = "队伍有人正在挑战中";
		    m_DicErrorMsg[1571] = "联盟战期间无法离开";
		    m_DicErrorMsg[1572] = "联盟战期间无法踢人";
		    m_DicErrorMsg[1573] = "操作太过频繁";
		    m_DicErrorMsg[1574] = "本轮联盟竞赛轮空，好好休息吧";
		    m_DicErrorMsg[1575] = "联盟贡献不足";
		    m_DicErrorMsg[1576] = "本周联盟任务已完成";
		    m_DicErrorMsg[1577] = "不能邀请自己";
		    m_DicErrorMsg[1578] = "对方已有联盟，邀请失败";
		    m_DicErrorMsg[1579] = "本次装载未完成，无法刷新";
            m_DicErrorMsg[1580] = "今日已经全部做完，无法刷新";

            // Texts from 1600 through 1754 begin with a space, which GetErrorMsg returns
            // unchanged.
            m_DicErrorMsg[1600] = " 您不是队长，不能开始任务";
			m_DicErrorMsg[1601] = " 队伍人数不足3人，无法开始任务";
			m_DicErrorMsg[1602] = " 当前没有队伍，无法领取任务";
			m_DicErrorMsg[1603] = " 您不是队长，不能开始战斗";
			m_DicErrorMsg[1604] = " 队伍人数不足3人，不能开始战斗";
			m_DicErrorMsg[1605] = " 不在队伍，不能开始战斗";
			m_DicErrorMsg[1606] = " 当前有任务，不能重复接";
			m_DicErrorMsg[1607] = " gve任务系统异常";
			m_DicErrorMsg[1608] = " gve任务不存在";
			m_DicErrorMsg[1609] = " 队伍中有人等级不足，不能开始";
			m_DicErrorMsg[1610] = " 队伍中有人处于战斗状态，不能开始";
			
			m_DicErrorMsg[1700] = " 礼包已获取";
			m_DicErrorMsg[1701] = " 福利数据异常";

			m_DicErrorMsg[1751] = " 福利积分不足";
			m_DicErrorMsg[1752] = " 你已经赞过该玩家";
			m_DicErrorMsg[1753] = " 点赞次数已满";
			m_DicErrorMsg[1754] = " 图片审核中";
			
			m_DicErrorMsg[1801] = "奖励不存在";
			m_DicErrorMsg[1802] = "奖励已领取";
			m_DicErrorMsg[1803] = "活跃度不够无法领奖";
			m_DicErrorMsg[1804] = "活动暂未开启";
			
			m_DicErrorMsg[1851] = "无法膜拜";
			m_DicErrorMsg[1852] = "今日已膜拜过";
			
			// Codes 1901 to 1905 concern achievements.
			m_DicErrorMsg[1901] = "成就已领奖，无法重复领取";
			m_DicErrorMsg[1902] = "当前成就还未开启";
			m_DicErrorMsg[1903] = "成就未完成";
			m_DicErrorMsg[1904] = "奖励已，无法重复领取";
			m_DicErrorMsg[1905] = "本类成就未全部完成，无法领奖";
			
			// Codes 1951 to 1957 concern a question-answering activity.
			m_DicErrorMsg[1951] = "答对题数不足，无法领奖";
			m_DicErrorMsg[1952] = "已领奖";
			m_DicErrorMsg[1953] = "已经全部答完";
			m_DicErrorMsg[1954] = "答题超时";
			m_DicErrorMsg[1955] = "求助次数已用完";
			m_DicErrorMsg[1956] = "帮助次数已用完";
			m_DicErrorMsg[1957] = "问题已失效";
			
			// Codes 2001 to 2004 concern a daily task chain.
			m_DicErrorMsg[2001] = "任务已经接取，不用重复接";
			m_DicErrorMsg[2002] = "任务已完成或未接取，无法进行";
			m_DicErrorMsg[2003] = "未完成任何副本，无法接取任务";
			m_DicErrorMsg[2004] = "今日任务已经完成";
			
			// Codes 2051 to 2053 concern recharge gifts.
			m_DicErrorMsg[2051] = "充值钻石不足";
			m_DicErrorMsg[2052] = "礼包奖励已领取";
			m_DicErrorMsg[2053] = "参数错误";
			
			m_DicErrorMsg[2101] = "奖励已领取";
			m_DicErrorMsg[2102] = "未挑战完所有副本，无法领奖";
			m_DicErrorMsg[2103] = "副本不存在";
			m_DicErrorMsg[2104] = "副本已挑战完成";
			m_DicErrorMsg[2105] = "未达到挑战等级";
			m_DicErrorMsg[2106] = "正在匹配或战斗中，无法进入战斗";
			m_DicErrorMsg[2107] = "当前处于组队状态，请选择组队挑战或解散队伍";
			m_DicErrorMsg[2108] = "未处于组队状态";
			// The only entry in the table with a placeholder; a caller passing a list whose first
			// element is some name gets that name in place of {0}. Passing an empty list leaves
			// the literal {0} in the returned text.
			m_DicErrorMsg[2109] = "{0} 等级不足，不能进入！";
			m_DicErrorMsg[2110] = "队伍有人正在战斗中";
			m_DicErrorMsg[2111] = "队伍人数不足";
			m_DicErrorMsg[2112] = "不是队长无法发起挑战";
			
			
			// Codes 2151 to 2158 cover buff selection and challenge runs.
			m_DicErrorMsg[2151] = "未达到领奖条件";
			m_DicErrorMsg[2152] = "buff不存在";
			m_DicErrorMsg[2153] = "buff已拥有";
			m_DicErrorMsg[2154] = "货币不够消耗";
			m_DicErrorMsg[2155] = "已经随机过了";
			m_DicErrorMsg[2156] = "buff已经全部获得";
			m_DicErrorMsg[2157] = "已经挑战完了";
			m_DicErrorMsg[2158] = "正在组队中，无法挑战";
		}

		/// <summary>
		/// Returns the display text for iErrorCode with positional arguments inserted. strList must
		/// be non-null because its Count is read even when the text has no placeholders, so callers
		/// pass an empty list when there are no arguments.
		/// </summary>
		public string GetErrorMsg(int iErrorCode, List<string> strList)
		{
			string strMsg;
			// TryGetValue sets strMsg to null when the key is missing, which the following check
			// relies on to pick the fallback.
			m_DicErrorMsg.TryGetValue(iErrorCode, out strMsg);

			// The fallback ends in the raw code, so an unknown code such as 9999 produces the
			// generic server error text followed by 9999, letting the number still be reported.
			if (strMsg == null)
			{
				strMsg = "服务器错误 code = " + iErrorCode;
			}

			// Argument i replaces every occurrence of "{i}"; extra arguments beyond the
			// placeholders present change nothing, and placeholders without a matching argument
			// stay literal. The fallback text contains no braces, so the loop leaves it unchanged.
			for (int i = 0; i < strList.Count; i++)
			{
				// String.Replace returns a new string, so the result must be reassigned on each
				// pass for earlier substitutions to be kept.
				strMsg = strMsg.Replace("{" + i + "}", strList[i]);
			}
			return strMsg;
		}

	}
}
