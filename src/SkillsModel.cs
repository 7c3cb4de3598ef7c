/*
 * Loads skill definitions from a binary table into a dictionary keyed by skill id and answers
 * queries by walking each skill's event list. ParseConfig reads a count byte, then that many
 * SkillInfo records from one shared reader. The bullet, AOE, range, speed and radius getters look
 * only at top-level events and return the first match or a fixed fallback. FindSkillEvent and
 * GetSkillEventBlink also search nested child events depth-first through FindEvent. Effect and
 * sound lists are gathered by handing one list to every top-level event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Engine;

public class SkillsModel : BaseModel
{
    /// <summary>
    /// Skill records keyed by SkillInfo.id; created empty in the constructor, so lookups before
    /// ParseConfig find nothing.
    /// </summary>
    private Dictionary<int, Engine.SkillInfo> m_dicSkill;
    private Dictionary<int, Dictionary<int, SkillComboVo>> m_dicComboSkill;

    public SkillsModel()
    {
        m_dicSkill = new Dictionary<int, Engine.SkillInfo>();
    }

    #region TextDB解析
    /// <summary>
    /// 解析技能表主表
    /// </summary>
    /// <param name="tableName"></param>
    /// <param name="errorTips"></param>
    public void ParseConfig(string tableName, string errorTips)
    {
        // A null byte array leaves the dictionary as it was.
        byte[] bytes = DataManager.Instance.GetBytes(tableName);
        if (bytes != null)
        {
            MemoryStream ms = new MemoryStream(bytes);
            BinaryReader br = new BinaryReader(ms);
            // The first byte is the record count, so one table holds at most 255 records; records
            // follow back to back and must be read in order.
            int fileCount = br.ReadByte();
            for (int i = 0; i < fileCount; ++i )
            {
                InitSkillConfig(br);
            }
        }
    }



    /// <summary>
    /// 解析 字符串内容成list
    /// </summary>
    /// <param name="srcStr"></param>
    /// <param name="buffIdList"></param>
    public void ParseStr(string srcStr, out List<int> buffIdList)
    {
        // Always a new list: null or empty input gives no ids, "101|202" gives 101 and 202, and an
        // empty or non-numeric piece, as in "3||5", makes int.Parse throw FormatException.
        buffIdList = new List<int>();

        if (!string.IsNullOrEmpty(srcStr))
        {
            string[] idStrList = srcStr.Split(new char[] { '|' });
            for (int n = 0; n < idStrList.Length; n++)
            {
                buffIdList.Add(int.Parse(idStrList[n]));
            }
        }
    }

    private void InitSkillConfig(BinaryReader br)
    {
        Engine.SkillInfo skillInfo = new Engine.SkillInfo();
        // Read takes the next record from the shared reader; a later record with an id already
        // present replaces the earlier one.
        skillInfo.Read(br);
        m_dicSkill[skillInfo.id] = skillInfo;
    }
    #endregion

    /// <summary>
    /// 根据技能ID，返回技能信息
    /// </summary>
    /// <param name="id">技能ID</param>
    /// <returns></returns>
    public Engine.SkillInfo GetSkillInfo(int id)
    {
        // Every lookup below goes through here and checks the result against null.
        var skillInfo = m_dicSkill.GetValue(id);
        return skillInfo;
    }

    /// <summary>
    /// 是否组合技
    /// </summary>
    /// <param name="comboId"></param>
    /// <returns></returns>
    public bool IsComboSkill(int comboId)
    {
        var value = m_dicComboSkill.GetValue(comboId);
        return value != null;
    }

    /// <summary>
    /// 根据组合技ID和技能等级，返回技能组合列表
    /// </summary>
    /// <param name="comboId"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    public SkillComboVo GetSkillComboVo(int comboId, int lv)
    {
        // Non-positive combo ids return null without touching the combo table.
        if (comboId > 0)
        {
            Dictionary<int, SkillComboVo> valueDic = m_dicComboSkill.GetValue(comboId);
            if (valueDic != null)
            {
                return valueDic.GetValue(lv);
            }
        }
        return null;
    }

    /// <summary>
    /// 获取技能子弹的的事件
    /// </summary>
    /// <param name="id"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    public SkillEventBullet GetSkillEventBullet(int id, int lv)
    {
        Engine.SkillInfo skillInfo = GetSkillInfo(id);
        if (skillInfo != null)
        {
            // Only top-level events are checked, unlike FindSkillEvent; the first bullet event in
            // list order is returned.
            for (int n = 0; n < skillInfo.eventList.Count; n++)
            {
                var item = skillInfo.eventList[n];
                //只处理子弹事件
                if (item is Engine.SkillEventBullet)
                {
                    return item as Engine.SkillEventBullet;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 获取技能的Blink瞬移的事件
    /// </summary>
    /// <param name="id"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    public SkillEventBlink GetSkillEventBlink(int id, int lv)
    {
        SkillInfo skillInfo = GetSkillInfo(id);
        if (skillInfo != null)
        {
            var eventLst = skillInfo.eventList;
            for (int n = 0; n < eventLst.Count; n++)
            {
                var item = skillInfo.eventList[n];
                // Unlike the bullet and AOE getters, each top-level event is searched together
                // with its children, so a nested blink event is found.
                SkillEventBlink e = FindEvent<SkillEventBlink>(item);
                if (e != null)
                {
                    return e;
                }
            }
        }
        return null; 
    }

    /// <summary>
    /// Walks top-level events in order and searches each subtree; T is a reference type here, so
    /// default(T) is null when nothing matches.
    /// </summary>
    public T FindSkillEvent<T>(int id) where T:BaseSkillEvent
    {
        SkillInfo skillInfo = GetSkillInfo(id);
        if (skillInfo != null)
        {
            for (int n = 0; n < skillInfo.eventList.Count; n++)
            {
                var item = skillInfo.eventList[n];
                T e = FindEvent<T>(item);
                if (e != null)
                {
                    return e;
                }
            }
        }

        return default(T);
    }

    /// <summary>
    /// Depth-first: the event itself, then each child in list order with its whole subtree before
    /// the next child. Example: children [A, B] where A has a child of type T and B is itself T
    /// returns A's child.
    /// </summary>
    private T FindEvent<T>(BaseSkillEvent e) where T: BaseSkillEvent
    {
        if (e is T)
        {
            return e as T;
        }
        for (var i = 0; i < e.childrenEvents.Count; ++i)
        {
            var child = e.childrenEvents[i];
            if (child is T)
            {
                return child as T;
            }
            var childResult = FindEvent<T>(child);
            if (childResult != null)
            {
                return childResult;
            }
        }
        return default(T);
    }

    /// <summary>
    /// 获取技能的范围伤害的事件
    /// </summary>
    /// <param name="id"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    public SkillEventAOE GetSkillEventAOE(int id, int lv)
    {
        Engine.SkillInfo skillInfo = GetSkillInfo(id);
        if (skillInfo != null)
        {
            for (int n = 0; n < skillInfo.eventList.Count; n++)
            {
                var item = skillInfo.eventList[n];
                //只处理范围伤害事件
                if (item is Engine.SkillEventAOE)
                {
                    return item as Engine.SkillEventAOE;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 获取技能初始范围，技能无法使用的时候，需要重设技能
    /// </summary>
    /// <param name="skillId"></param>
    /// <returns></returns>
    public float GetSkillRange(int id, int lv)
    {
        // Returns the first top-level bullet's range; 1f when the skill is unknown or has no
        // bullet event.
        Engine.SkillInfo skillInfo = GetSkillInfo(id);
        if (skillInfo != null)
        {
            for (int n = 0; n < skillInfo.eventList.Count; n++)
            {
                var item = skillInfo.eventList[n];
                //只处理子弹事件
                if (item is Engine.SkillEventBullet)
                {
                    return (item as Engine.SkillEventBullet).range;
                }
            }
        }
        return 1f;
    }

    /// <summary>
    /// 技能子弹速度，修复闪现瞬间移动位置很小的问题
    /// </summary>
    /// <param name="id"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    public float GetSkillSpeed(int id, int lv)
    {
        // Same search as GetSkillRange, returning the bullet's speed and 5f when none is found.
        Engine.SkillInfo skillInfo = GetSkillInfo(id);
        if (skillInfo != null)
        {
            for (int n = 0; n < skillInfo.eventList.Count; n++)
            {
                var item = skillInfo.eventList[n];
                //只处理子弹事件
                if (item is Engine.SkillEventBullet)
                {
                    return (item as Engine.SkillEventBullet).speed;
                }
            }
        }
        return 5f;
    }

    public float GetSkillFitRadius(int id, int lv)
    {
        // Returns the first top-level AOE event's aoeLength and 1f otherwise; bullet events are
        // not considered.
        Engine.SkillInfo skillInfo = GetSkillInfo(id);
        if (skillInfo != null)
        {
            for (int n = 0; n < skillInfo.eventList.Count; n++)
            {
                var item = skillInfo.eventList[n];
                //只处理内圈伤害事件
                if (item is Engine.SkillEventAOE)
                {
                    return (item as Engine.SkillEventAOE).aoeLength;
                }
            }
        }
        return 1f;
    }

    /// <summary>
    /// 获取技能会使用到的特效
    /// </summary>
    /// <param name="skillId">当前使用的技能ID</param>
    /// <returns>技能使用到的特效ID</returns>
    public List<int> GetSkillEffectList(int skillId)
    {
        // Each top-level event gets the same list by ref and adds its effects through
        // SearchUsedEffect; an unknown skill id returns an empty list.
        List<int> effectList = new List<int>();

        SkillInfo skillInfo = GetSkillInfo(skillId);
        if (skillInfo != null)
        {
            for (int i = 0; i < skillInfo.eventList.Count; ++i) {
                skillInfo.eventList[i].SearchUsedEffect(ref effectList);
            }
        }
        return effectList;
    }

    public List<string> GetSkillSoundList(int skillId)
    {
        // Same pattern as GetSkillEffectList, with SearchUsedSound and string ids.
        List<string> soundList = new List<string>();

        SkillInfo skillInfo = GetSkillInfo(skillId);
        if (skillInfo != null)
        {
            for (int i = 0; i < skillInfo.eventList.Count; ++i) {
                skillInfo.eventList[i].SearchUsedSound(ref soundList);
            }
        }

        return soundList;
    }

}

/// <summary>
/// 技能Buff数据处理
/// </summary>
[Serializable]
public class SkillBuffVo
{
    /// <summary>
    /// 技能ID
    /// </summary>
    public int skillId;
    /// <summary>
    /// 技能等级
    /// </summary>
    public int skillLv;
    /// <summary>
    /// BuffID1
    /// </summary>
    public string buffId1;
    /// <summary>
    /// bufficon
    /// </summary>
    public string buffIcon1;
    /// <summary>
    /// 显示持续时长
    /// </summary>
    public float icon1LifeTime;
    /// <summary>
    /// 冷却CD
    /// </summary>
    public float icon1CD;
    /// <summary>
    /// BuffID2
    /// </summary>
    public string buffId2;
    /// <summary>
    /// bufficon
    /// </summary>
    public string buffIcon2;
    /// <summary>
    /// 显示持续时长
    /// </summary>
    public float icon2LifeTime;
    /// <summary>
    /// 冷却CD
    /// </summary>
    public float icon2CD;
    /// <summary>
    /// buff3
    /// </summary>
    public string buffId3;
    /// <summary>
    /// bufficon
    /// </summary>
    public string buffIcon3;
    /// <summary>
    /// 显示持续时长
    /// </summary>
    public float icon3LifeTime;
    /// <summary>
    /// 冷却CD
    /// </summary>
    public float icon3CD;

    /// <summary>
    /// BuffIDList
    /// </summary>
    public List<int> buffId1List;
    public List<int> buffId2List;
    public List<int> buffId3List;
}

/// <summary>
/// 技能组合表
/// </summary>
public class SkillComboVo
{
    public int id;
    public int lv;
    public int skill1;
    public int type1;
    public int skill2;
    public int type2;
    public int skill3;
}
