/*
 * Keeps the main character's skill state and turns server replies and pickups into weapon-skill
 * changes. The constructor creates every collection and registers three protocol handlers.
 * ParseConfig loads the role-to-skill table that GetRoleSkillIdList and GetInitSkillID scan.
 * Upgrade replies replace the stored skill entry, then notify Lua and the main view reminder;
 * equip replies are only forwarded to Lua. Collect results, whether from the protocol handler or
 * from OnUpdateCollectResultNew, go through HandleCollectResult. It reads the collect table and
 * either switches the main role's weapon skill, casts an item skill or plays an effect.
 */
using System.Collections.Generic;
using LuaFramework;
using Engine;

/// <summary>
/// 主角技能的相关数据
/// </summary>
public class SkillRoleModel : BaseModel
{
    /// <summary>
    /// Fallback weapon skill id, returned by GetDefaultSkillId and by GetWeaponIdByTypeId for
    /// unlisted types; as a public static field rather than a const, a change to it reaches every
    /// instance and every later call.
    /// </summary>
    public static int DEFAULT_WEAPON_ID=7101;
    /// <summary>
    /// 角色技能列表信息,未装备技能也在这个列表
    /// </summary>
    private List<Proto_skillInfo> m_roleSkillList;

    /// <summary>
    /// 皮肤id-->职业佩戴技能列表信息
    /// </summary>
    private Dictionary<int, Dictionary<int, Dictionary<int, int>>> m_dicRoleEpos;

    /// <summary>
    /// 佩戴技能列表Skill槽->技能Id信息
    /// </summary>
    private List<int> skillOnList;

    /// <summary>
    /// 佩戴技能列表,skill->Index
    /// </summary>
    private Dictionary<int, int> SkillOnDic;

    /// <summary>
    /// 角色佩戴技能列表Skill信息
    /// </summary>
    private List<Proto_skillInfo> m_skillInfoOnList;

    /// <summary>
    /// 当前主角技能ID字典
    /// </summary>
    private Dictionary<int, int> m_curSkillDic;

    /// <summary>
    /// 技能等级扩充表
    /// </summary>
    private Dictionary<int, Dictionary<int, SkillLvEffectVo>> m_dicSkillLvEffect;

    private int _weaponTimeOutId;
    private int _curWeaponID;

    /// <summary>
    /// 主角技能配置表: 角色-->可选技能(origiequip 为初始佩戴)
    /// </summary>
    private List<SkillRoleVo> m_skillRoleList;

    /// <summary>
    /// Every collection exists before AddListeners runs, so a handler firing right after
    /// construction finds empty collections, never null; m_skillRoleList stays empty until
    /// ParseConfig replaces it.
    /// </summary>
    public SkillRoleModel()
    {
        m_roleSkillList = new List<Proto_skillInfo>();
        m_dicRoleEpos = new Dictionary<int, Dictionary<int, Dictionary<int, int>>>();
        skillOnList = new List<int>();
        SkillOnDic=new Dictionary<int, int>();
        m_skillInfoOnList = new List<Proto_skillInfo>();
        m_curSkillDic=new Dictionary<int, int>();
        m_dicSkillLvEffect = new Dictionary<int, Dictionary<int, SkillLvEffectVo>>();
        m_skillRoleList = new List<SkillRoleVo>();
        AddListeners();
    }

    /// <summary>
    /// 解析武器技能列表等静态表
    /// </summary>
    /// <param name="tableName"></param>
    /// <param name="errorTips"></param>
    public void ParseConfig(string tableName, string errorTips)
    {
        // Replaces the list wholesale, so GetRoleSkillIdList and GetInitSkillID find nothing
        // before this call and only the new table after it.
        m_skillRoleList = TextReader.ReadConfigList<SkillRoleVo>(tableName, errorTips);
    }

    /// <summary>
    /// 获取角色可选的技能ID列表(按表中顺序)
    /// </summary>
    /// <param name="roleProto"></param>
    /// <returns></returns>
    public List<int> GetRoleSkillIdList(int roleProto)
    {
        List<int> list = new List<int>();
        // Rows are scanned in table order and every match is kept, so a skill listed twice for a
        // role appears twice; an unknown roleProto gives an empty list.
        for (int i = 0; i < m_skillRoleList.Count; i++)
        {
            if (m_skillRoleList[i].roleProto == roleProto)
            {
                list.Add(m_skillRoleList[i].skillId);
            }
        }
        return list;
    }


    /// <summary>
    /// 添加对应Model层数据的监听
    /// </summary>
    public void AddListeners()
    {
        // Called from the constructor, so each instance is subscribed to upgrade, equip and
        // collect replies from creation.
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Role_RetRoleSkillUp, OnRetRoleSkillUp);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Role_RetRoleSkillOn, OnRetRoleSkillOn);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Scene_Collect_collections_result, OnUpdateCollectResult);
    }

    /// <summary>
    /// 移除对应Model层数据的监听
    /// </summary>
    public void RemoveListeners()
    {
    }

    /// <summary>
    /// 服务器返回的角色技能升级结果
    /// </summary>
    /// <param name="protocalData"></param>
    public void OnRetRoleSkillUp(ProtoBase protocalData)
    {
        Proto_S2C_Role_RetRoleSkillUp cmd = protocalData as Proto_S2C_Role_RetRoleSkillUp;
        // A new Proto_skillInfo built from the reply's id and level replaces the stored entry
        // instead of editing it in place.
        Proto_skillInfo skillInfo = new Proto_skillInfo();
        skillInfo.skillId = cmd.skillId;
        skillInfo.lv = cmd.lv;
        SetRoleSkillList(skillInfo);
        // Lua is notified only after the stored entry has been replaced.
        GameDispatcher.DispatchToLua(CSharpGameEvent.C2L_SKILL_UP_RESULT, cmd);
        // The same three values 0, 11039 and 1 go with both the reminder-on and reminder-off
        // events; only the event id depends on whether GetCanUpgradeRoleSkillList returns any
        // entries.
        List<int> paramList = new List<int>();
        paramList.Add(0);
        paramList.Add(11039);
        paramList.Add(1);
        if (DataEntry.skillRoleModel.GetCanUpgradeRoleSkillList().Count > 0)
        {
            GameDispatcher.Dispatch<object>(CSharpGameEvent.GLOBAL_MAINVIEW_REMINDER_ON, paramList);
        }
        else
        {
            GameDispatcher.Dispatch<object>(CSharpGameEvent.GLOBAL_MAINVIEW_REMINDER_OFF, paramList);
        }
    }

    /// <summary>
    /// 是否有可升级的角色技能
    /// </summary>
    /// <returns></returns>
    public bool IsCanUpSkill()
    {
        if (DataEntry.skillRoleModel.GetCanUpgradeRoleSkillList().Count > 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 获取单个角色技能
    /// </summary>
    /// <param name="skillId"></param>
    /// <returns></returns>
    public Proto_skillInfo GetRoleSkillInfo(int skillId)
    {
        // Linear search: the first entry with the id wins, and null means the skill is not in the
        // list.
        for (int i = 0; i < m_roleSkillList.Count; i++)
        {
            if (m_roleSkillList[i].skillId == skillId)
            {
                return m_roleSkillList[i];
            }
        }
        return null;
    }


    /// <summary>
    /// 设置角色技能列表
    /// </summary>
    /// <param name="skillInfo"></param>
    public void SetRoleSkillList(Proto_skillInfo skillInfo)
    {
        // The loop does not stop at the first match, so every entry with this id is replaced; an
        // id not already in m_roleSkillList is not added, and m_skillInfoOnList is touched only
        // for ids found here.
        for (int i = 0; i < m_roleSkillList.Count; i++)
        {
            if (m_roleSkillList[i].skillId == skillInfo.skillId)
            {
                m_roleSkillList[i] = skillInfo;
                // Equipped entries with the same id receive the same object, so both lists report
                // one level.
                for (int j = 0; j < m_skillInfoOnList.Count; j++)
                {
                    if (m_skillInfoOnList[j].skillId == skillInfo.skillId)
                    {
                        m_skillInfoOnList[j] = skillInfo;
                    }
                }
            }
        }

    }

    /// <summary>
    /// 获取角色的肢体佩戴技能SkillIndex-->SkillId
    /// </summary>
    /// <param name="roleProto"></param>
    /// <param name="epos"></param>
    /// <returns></returns>
    public Dictionary<int, int> GetRoleEposSkillList(int roleProto, int epos)
    {
        // Returns the live SkillOnDic, the same map GetSkillOnDic hands out.
        return GetSkillOnDic();
    }

    /// <summary>
    /// 获取角色的肢体佩戴技能SkillList
    /// </summary>
    /// <param name="roleProto"></param>
    /// <param name="epos"></param>
    /// <returns></returns>
    public List<int> GetEposSkillList(int roleProto, int epos)
    {
        Dictionary<int, int> skillDic = GetRoleEposSkillList(roleProto, epos);
        // Copies the values into a new list, so callers may change the result without touching
        // SkillOnDic; order follows the dictionary's enumeration.
        return new List<int>(skillDic.Values);
    }

    /// <summary>
    /// 获取技能拓展表SkillLvEffectVo
    /// </summary>
    /// <param name="skillId"></param>
    /// <returns></returns>
    public SkillLvEffectVo GetSkillLvEffectVo(int skillId, int sectionId)
    {
        // Both levels are indexed directly, so an unknown skillId or sectionId throws
        // KeyNotFoundException rather than returning null.
        return m_dicSkillLvEffect[skillId][sectionId];
    }

    /// <summary>
    /// 获取角色已佩戴的技能的信息
    /// </summary>
    /// <returns></returns>
    public Proto_skillInfo GetRoleSkillInfoByPos(int pos)
    {
        // Uses the role model's current ProtoId and Epos; a pos missing from the equipped map
        // throws KeyNotFoundException, and a mapped id missing from the skill list gives null.
        Dictionary<int, int> skillDic = DataEntry.skillRoleModel.GetRoleEposSkillList(DataEntry.roleModel.ProtoId, DataEntry.roleModel.Epos);
        return DataEntry.skillRoleModel.GetRoleSkillInfo(skillDic[pos]);
    }

    /// <summary>
    /// 获得可升级的技能ID列表
    /// </summary>
    /// <returns></returns>
    public List<Proto_skillInfo> GetCanUpgradeRoleSkillList()
    {
        List<Proto_skillInfo> list = new List<Proto_skillInfo>();
        return list;
    }

    /// <summary>
    /// 是否可以升级
    /// </summary>
    /// <returns></returns>
    public bool CanUp(int skillId)
    {
        // Builds the upgradable list once per call and scans it for the id; an empty list gives
        // false.
        List<Proto_skillInfo> list = GetCanUpgradeRoleSkillList();
        for (int i = 0; i < list.Count; i++)
        {
            if (skillId == list[i].skillId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 判断技能是否穿戴
    /// </summary>
    /// <param name="skillId"></param>
    /// <returns></returns>
    public bool IsOn(int skillId)
    {
        // True if any slot holds the id.
        for (int i = 0; i < skillOnList.Count; i++)
        {
            if (skillId == skillOnList[i])
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 服务器返回的角色技能穿戴结果
    /// </summary>
    /// <param name="protocalData"></param>
    public void OnRetRoleSkillOn(ProtoBase protocalData)
    {
        Proto_S2C_Role_RetRoleSkillOn cmd = protocalData as Proto_S2C_Role_RetRoleSkillOn;
        // Lua gets the equipped id only when both slot and skill id are nonzero; any other reply,
        // such as pos 3 with skill 0, is sent as 0. The equipped collections are not updated here.
        if (cmd.pos != 0 && cmd.skillIdOn != 0)
        {
            GameDispatcher.DispatchToLua(CSharpGameEvent.C2L_SKILL_ON, cmd.skillIdOn);
        }
        else
        {
            GameDispatcher.DispatchToLua(CSharpGameEvent.C2L_SKILL_ON, 0);
        }
    }
    /// <summary>
    /// 返回装备技能列表的index列表
    /// </summary>
    /// <returns></returns>
    public List<int> GetSkillOnList()
    {
        // Returns the model's own list, so callers that change it change the equipped state every
        // other method reads; the same holds for the two getters below.
        return skillOnList;
    }

    /// <summary>
    /// 返回装备技能列表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, int> GetSkillOnDic()
    {
        return SkillOnDic;
    }

    /// <summary>
    /// 返回装备技能列表的InfoList
    /// </summary>
    /// <returns></returns>
    public List<Proto_skillInfo> GetSkillInfoOnList()
    {
        return m_skillInfoOnList;
    }
    /// <summary>
    /// 获取当前主角技能id
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public int GetCurrentSkillID(int pos)
    {
        // pos 1 gives WEAPONSKILL1 and pos 2 gives WEAPONSKILL2; any other value, such as 0 or 3,
        // falls back to WEAPONSKILL1.
        switch (pos)
        {
            case 1:
                return AppConst.WEAPONSKILL1;
            case 2:
                return AppConst.WEAPONSKILL2;
            default:
                return AppConst.WEAPONSKILL1;
        }
    }
    /// <summary>
    /// 处理采集的结果
    /// </summary>
    /// <param name="typeid"></param>
    public void OnUpdateCollectResultNew(int typeid) {
        // For callers that already hold the collect type id; the protocol handler below passes the
        // id from the message through the same HandleCollectResult.
        HandleCollectResult(typeid);
    }

    /// <summary>
    /// 处理采集的结果
    /// </summary>
    /// <param name="protoData"></param>
    public void OnUpdateCollectResult(ProtoBase protoData)
    {
        Proto_S2C_Scene_Collect_collections_result cmd = protoData as Proto_S2C_Scene_Collect_collections_result;
        HandleCollectResult(cmd.typeId);
    }
   
    /// <summary>
    /// 获取指定类型球对应的技能ID
    /// </summary>
    /// <param name="typeId"></param>
    /// <returns></returns>
    public int GetWeaponIdByTypeId(int typeId)
    {
        int weaponBallId = GetDefaultSkillId();
        // Types 101, 102 and 103 map to fixed skill ids; every other type, 0 included, returns
        // DEFAULT_WEAPON_ID.
        switch (typeId)
        {
            case 101:
                weaponBallId = 6102;
                break;
            case 102:
                weaponBallId = 6103;
                break;
            case 103:
                weaponBallId = 6105;
                break;
            default:
                weaponBallId = DEFAULT_WEAPON_ID;
                break;
        }
        return weaponBallId;
    }

    /// <summary>
    /// 获取默认武器的技能ID
    /// </summary>
    /// <returns></returns>
    public int GetDefaultSkillId()
    {
        // Example: m_gunId 0 gives DEFAULT_WEAPON_ID, a gun id absent from the gun table gives it
        // too, and otherwise the gun row's skillId is returned.
        int gunId = EntityMainRole.Instance.m_gunId;
        if (gunId == 0)
        {
            return DEFAULT_WEAPON_ID;
        }
        GunVo vo = DataEntry.gunModel.GetGunVo(gunId);
        if (vo == null)
        {
            return DEFAULT_WEAPON_ID;
        }
        return vo.skillId;
    }

    /// <summary>
    /// 重置默认技能(持续时间到了，重置技能)
    /// </summary>
    public void ResetDefaultSkill()
    {
        // Puts the main role back on the skill of its equipped gun, or on DEFAULT_WEAPON_ID when
        // there is none.
        EntityMainRole.Instance.SetWeaponSkill(GetDefaultSkillId());
    }

    /// <summary>
    /// 切换武器
    /// </summary>
    public void ChangeWeapon(int weaponId, uint delayTime)
    {
        EntityMainRole.Instance.SetWeaponSkill(weaponId);
    }

    /// <summary>
    /// 获取垃圾桶的技能ID
    /// </summary>
    /// <param name="typeId"></param>
    /// <returns></returns>
    public int GetSkillIdByTypeId(int typeId)
    {
        int skillId = 0;
        // Only type 401 has a skill, 6101; every other type gives 0.
        switch (typeId)
        {
            case 401:
                skillId =6101;
                break;
            default:
                skillId = 0;
                break;
        }
        return skillId;
    }

    public void UseItemSkill(int typeId)
    {
        // The type id itself is used as the skill id; 0 means nothing is cast.
        int skillId = typeId;
        if (skillId != 0)
        {
            EntityMainRole.Instance.UseItemSkill(skillId);
        }
    }

    public void HandleCollectResult(int typeId)
    {
        // Nothing at all happens when the collect table has no row for typeId.
        CollectVo vo = DataEntry.collectModel.GetCollectVo(typeId);
        if (vo != null)
        {
            int getEvent = vo.getEvent;
            int[] getParam = vo.getParam;
            // The string "0" marks a row without sound; any other value is played on the main
            // role's game object and followed by the pickup sound.
            if (vo.soundID != "0")
            {
                SoundManager.Instance.PlaySoundId(vo.soundID, 1, EntityMainRole.Instance.gameObject);
                EntityMainRole.Instance.PlayPickSound();
            }
            // A name of "0" means no floating text; otherwise the name is shown on the main role
            // in white.
            if (vo.name != "0")
            {
                EntityMainRole.Instance.ShowAddCollect(vo.name, UnityEngine.Color.white);
            }
            // getEvent selects one action; values other than 1, 4, 6, 7 and 8 add nothing beyond
            // the sound and text above.
            if (getEvent == 1)
            {
                int ballId = getParam[0];
                // getParam[0] is the weapon skill and getParam[1] is scaled by 1000, e.g. {6102,
                // 10} switches to 6102 and sends 10000 with the icon event; picking up the skill
                // the equipped gun already gives changes nothing.
                if (ballId != GetDefaultSkillId())
                {
                    ChangeWeapon(ballId,(uint)((getParam[1]) * 1000));
                    GameDispatcher.Dispatch<int, uint>(CSharpGameEvent.C2C_WEAPON_ICON_CHANGE, ballId, (uint)(getParam[1] * 1000)); //--通过武器id 获取 icon资源
                }
            }
            else if(getEvent ==4)
            {
                // getParam[0] is passed on as the skill id, and UseItemSkill skips 0.
                UseItemSkill(getParam[0]);
            }
            else if (getEvent == 8)
            {
                // Events 8, 6 and 7 each play one fixed effect id on the main role and read no
                // parameters.
                EntityMainRole.Instance.PlayerEatBallEffect(6808);
            }
            else if (getEvent == 6)//全场弹物
            {
                EntityMainRole.Instance.PlayerEatBallEffect(6810);
            }
            else if (getEvent == 7)//音浪哨塔
            {
                EntityMainRole.Instance.PlayerEatBallEffect(6807);
            }
        }
    }
    
    /// <summary>
    /// 获取初始武器ID
    /// </summary>
    /// <returns></returns>
    public int GetInitSkillID() {
        // The current role's row marked origiequip; 0 when the role has none.
        for (int i = 0; i < m_skillRoleList.Count; i++)
        {
            // When several rows of the role are marked, the first in table order wins; origiequip
            // must be exactly 1.
            if (m_skillRoleList[i].roleProto == DataEntry.roleModel.ProtoId && m_skillRoleList[i].origiequip == 1)
            {
                return m_skillRoleList[i].skillId;
            }
        }
        return 0;
    }

    /// <summary>
    /// 获取冲刺ID
    /// </summary>
    /// <returns></returns>
    public int GetRollSkillId() {
        return 0;
    }

    /// <summary>
    /// 获取主角闪避图标1ID
    /// </summary>
    /// <returns></returns>
    public string GetRollIcon1() {
        return string.Empty;
    }

    /// <summary>
    /// 获取主角闪避图标2ID
    /// </summary>
    /// <returns></returns>
    public string GetRollIcon2() {
        return string.Empty;
    }
}

/// <summary>
/// 技能表拓展结构
/// </summary>
[System.Serializable]
public class SkillLvEffectVo : IConfig<int>
{
    public int id;//技能ID
    public int sectionid;//部位
    public int sectionlv;//部位lv
    public string desc;//描述
    public string iconid;//xx:xx:xx  格式 1 ,  3, 5 级为一套icon系列
    public int GetKey()
    {
        return id;
    }
}
