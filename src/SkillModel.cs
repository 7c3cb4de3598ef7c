/*
 * Loads skill configuration and answers lookups by skill id and level. ParseConfig reads the skill
 * table, and ToTable expands each row into fifteen per-level copies. Each copy then goes through
 * four parsers that fill nested dictionaries of state timings, damage factors, damage-triggered
 * buffs and state-triggered buffs, keyed by skill id, then level, then a string key or state type.
 * The Get methods walk those dictionaries with chained TryGetValue calls and hand back defaults
 * when a step is missing. ParseConfig must run before any lookup; ParseConfigSkillStudy fills a
 * separate study table from its own source.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Diagnostics;
using Newtonsoft.Json;
using Engine;

public class SkillModel : BaseModel {

    /// <summary>
    /// Maps skill id to level (1 to 15) to a per-level SkillVo copy. It stays null until
    /// ParseConfig runs, so GetSkillConfig called earlier throws.
    /// </summary>
    private Dictionary<int, Dictionary<int, SkillVo>> m_dicSkill;

    /// <summary>
    /// Study rows by id and then level, filled by ParseConfigSkillStudy.
    /// </summary>
    private Dictionary<int, Dictionary<int, SkillStudyVo>> m_DicSkillStudy;

    //SkillId<SkillLv<SkillStateType, SkillStateData>>
    private Dictionary<int, Dictionary<int, Dictionary<SKILL_STATE_TYPE, SkillStateData>>> m_dicSkillStates;

    //SkillId<SkillLv<key, SkillDamageData>>
    private Dictionary<int, Dictionary<int, Dictionary<string, SkillDamageData>>> m_dicSkillDamage;

    //SkillId<SkillLv<key,List<SkillBuffData>>>
    private Dictionary<int, Dictionary<int, Dictionary<string, List<SkillBuffData>>>> m_dicSkillDamageBuff;

    //SkillId<SkillLV<StateType,List<SkillBuffData>>>
    private Dictionary<int, Dictionary<int, Dictionary<SKILL_STATE_TYPE, List<SkillBuffData>>>> m_dicSkillStateBuff;

    /// <summary>
    /// Only the four parsed-data maps are created here; m_dicSkill and m_DicSkillStudy stay null
    /// until their Parse methods assign them. These maps are never cleared, so a second ParseConfig
    /// on the same instance meets existing level keys, and the Add calls in the state, damage and
    /// damage-buff parsers throw.
    /// </summary>
    public SkillModel() {
        m_dicSkillStates = new Dictionary<int, Dictionary<int, Dictionary<SKILL_STATE_TYPE, SkillStateData>>>();
        m_dicSkillDamage = new Dictionary<int, Dictionary<int, Dictionary<string, SkillDamageData>>>();
        m_dicSkillDamageBuff = new Dictionary<int, Dictionary<int, Dictionary<string, List<SkillBuffData>>>>();
        m_dicSkillStateBuff = new Dictionary<int, Dictionary<int, Dictionary<SKILL_STATE_TYPE, List<SkillBuffData>>>>();
    }

    public void ParseConfigSkillStudy(string tableName, string errorTips) {
        List<SkillStudyVo> rows = TextReader.ReadConfigList<SkillStudyVo>(tableName, errorTips);
        m_DicSkillStudy = Engine.GameTools.List2Dictionary<int, int, SkillStudyVo>(rows, "id", "lev");
    }

    /// <summary>
    /// Expands each config row into levels 1 to 15, each a separate copy whose factor holds that
    /// level's damage table. A duplicate id in listSkill makes dicTable.Add throw
    /// ArgumentException.
    /// </summary>
    Dictionary<int, Dictionary<int, SkillVo>> ToTable(List<SkillVo> listSkill) {
        Dictionary<int, Dictionary<int, SkillVo>> dicTable = new Dictionary<int, Dictionary<int, SkillVo>>();
        
        for(int i = 0; i < listSkill.Count; i++) {
            SkillVo vo = listSkill[i];
            Dictionary<int, SkillVo> dicSkillVo = new Dictionary<int, SkillVo>();
            dicTable.Add(vo.id, dicSkillVo);

            // The bound 16 gives levels 1 through 15, which match the fields lv1 to lv15 on
            // SkillVo. GetField returns null for a name with no public field, so raising the bound
            // without adding fields makes GetValue throw.
            for(int j = 1; j < 16; j++) {
                // The JSON round trip makes an independent copy per level, so setting lv and
                // factor on one copy leaves the source row and the other levels untouched.
                SkillVo dvo = JsonConvert.DeserializeObject<SkillVo>(JsonConvert.SerializeObject(vo));
                dvo.lv = j;
                // For j = 3 this reads the field lv3. A null lvN leaves factor null, and
                // ParseSkillDamageJson then stores nothing for that level.
                FieldInfo fieldInfo = typeof(SkillVo).GetField("lv" + j);
                dvo.factor = (Dictionary<string, float[]>)fieldInfo.GetValue(dvo);
                dicSkillVo.Add(j, dvo);
            }
        }
        return dicTable;
    }

    public void ParseConfig(string tableName, string errorTips) {
        // The string keys of the read table are dropped; ToTable re-keys the rows by their own id.
        Dictionary<string, SkillVo> dicTable = JSONReader.ReadConfigs<string, SkillVo>(tableName, errorTips);
        List<SkillVo> listSkill = new List<SkillVo>(dicTable.Values);
        m_dicSkill = ToTable(listSkill);

        // Every level of every skill passes through all four parsers. Each parser skips quietly
        // when its input is missing or malformed, so a level can have a SkillVo but no states or
        // damage entry.
        foreach(int id in m_dicSkill.Keys) {
            foreach(KeyValuePair<int, SkillVo> item in m_dicSkill[id]) {
                SkillVo vo = item.Value;
                ParseSkillStateJson(vo.id, vo.lv, vo.states, vo.cdTrigger);
                ParseSkillDamageJson(vo.id, vo.lv, vo.factor);
                ParseSkillDamageBuff(vo.id, vo.lv, vo.buffs);
                ParseSkillStateBuff(vo.id, vo.lv, vo.buffs2);
            }
        }
    }
    

    /// <summary>
    /// Splits a '|'-separated description into one entry per segment. "a|b" gives ["a","b"], an
    /// empty string gives one empty entry, and a null str throws.
    /// </summary>
    public void ParseDesc(string str, out List<string> skillLvDesc) {
        skillLvDesc = new List<string>();
        string[] rows = str.Split('|');
        for(int i = 0;i < rows.Length;i++) {
            skillLvDesc.Add(rows[i]);
        }
    }
    
    /// <summary>
    /// 解析技能播放状态
    /// </summary>
    void ParseSkillStateJson(int id, int lv, float[][] states, int cdTrigger) {
        // Exactly four state rows are required. Otherwise no states are stored for this level, and
        // GetSkillStates later logs an error and returns an empty dictionary.
        if(states == null || states.Length != 4) {
            return;
        }

        Dictionary<SKILL_STATE_TYPE, SkillStateData> dictStats = new Dictionary<SKILL_STATE_TYPE, SkillStateData>();
        for(int i = 0; i < states.Length; i++) {
            float[] properties = states[i];
            // Each row is [stateType, beginTime, breakState, moveState, rotateState, holdState].
            // SkillVo's sample row [2,0.65,3,1,0,0] gives state 2 beginning at 0.65 with break 3,
            // move 1, rotate 0 and hold 0. Rows of other lengths are dropped, so fewer than four
            // states may be stored.
            if(properties.Length != 6) {
                continue;
            }

            SkillStateData data = new SkillStateData();
            // Config numbers arrive as floats, so enum values are rounded to the nearest integer
            // before the cast.
            int value = UnityEngine.Mathf.RoundToInt(properties[0]);
            data.stateType = (SKILL_STATE_TYPE)value;
            data.beginTime = properties[1];
            data.breakState = (SKILL_BREAK_STATE)UnityEngine.Mathf.RoundToInt(properties[2]);
            data.moveState = (SKILL_MOVE_STATE)UnityEngine.Mathf.RoundToInt(properties[3]);
            data.rotateState = (SKILL_ROTATE_STATE)UnityEngine.Mathf.RoundToInt(properties[4]);
            data.holdState = (SKILL_GUN_HOLD_STATE)UnityEngine.Mathf.RoundToInt(properties[5]);
            // Only the state whose type equals the skill's cdTrigger is flagged to trigger the
            // cooldown; with cdTrigger 2, only state 2 gets triggerCD true.
            data.triggerCD = cdTrigger == value;
            // Two rows with the same state type make Add throw.
            dictStats.Add(data.stateType, data);
        }

        Dictionary<int, Dictionary<SKILL_STATE_TYPE, SkillStateData>> skillStates;
        if(!m_dicSkillStates.TryGetValue(id, out skillStates)) {
            skillStates = new Dictionary<int, Dictionary<SKILL_STATE_TYPE, SkillStateData>>();
            m_dicSkillStates.Add(id, skillStates);
        }

        // Add throws if this id already has this level, which happens when parsing runs twice.
        skillStates.Add(lv, dictStats);
    }

    /// <summary>
    /// 解析技能各状态_(玩家施放技能前)
    /// </summary>
    void ParseSkillState(int id, int lv, string states, int cdTrigger) {
        // String form of ParseSkillStateJson. Substring(1) drops the outer '[' so the lazy pattern
        // captures each inner row; for "[[1,0,2,1,0,0],[2,...]]" the first capture is
        // "1,0,2,1,0,0". Exactly four captures are needed.
        MatchCollection matchs = Regex.Matches(states.Substring(1), "\\[(.*?)\\]");
        if(matchs.Count != 4) {
            return;
        }
        Dictionary<SKILL_STATE_TYPE, SkillStateData> dictStats = new Dictionary<SKILL_STATE_TYPE, SkillStateData>();
        for(int i = 0; i < matchs.Count; i++) {
            string[] attributes = matchs[i].Groups[1].Value.Split(',');
            if(attributes.Length != 6) {
                continue;
            }

            SkillStateData data = new SkillStateData();
            // The type and enum fields are read with int.Parse, so a decimal such as "1.0" in
            // those positions throws; only beginTime accepts a fraction.
            int value = int.Parse(attributes[0]);
            data.stateType = (SKILL_STATE_TYPE)value;
            data.beginTime = float.Parse(attributes[1]);
            data.breakState = (SKILL_BREAK_STATE)int.Parse(attributes[2]);
            data.moveState = (SKILL_MOVE_STATE)int.Parse(attributes[3]);
            data.rotateState = (SKILL_ROTATE_STATE)int.Parse(attributes[4]);
            data.holdState = (SKILL_GUN_HOLD_STATE)int.Parse(attributes[5]);
            data.triggerCD = cdTrigger == value;
            dictStats.Add(data.stateType, data);
        }

        Dictionary<int, Dictionary<SKILL_STATE_TYPE, SkillStateData>> skillStates;
        if(!m_dicSkillStates.TryGetValue(id, out skillStates)) {
            skillStates = new Dictionary<int, Dictionary<SKILL_STATE_TYPE, SkillStateData>>();
            m_dicSkillStates.Add(id, skillStates);
        }
        skillStates.Add(lv, dictStats);
    }

    /// <summary>
    /// 解析技能伤害数据
    /// </summary>
    void ParseSkillDamageJson(int id, int lv, Dictionary<string, float[]> factor) {
        // A null or empty factor (no lvN for this level) stores nothing, so GetSkillDamageData for
        // this level logs an error and returns false.
        if(factor == null || factor.Count <= 0) {
            return;
        }
        Dictionary<string, SkillDamageData> dictDamage = new Dictionary<string, SkillDamageData>();
        //{"main":[1,125,0]}
        foreach(KeyValuePair<string, float[]> item in factor) {
            if(item.Value == null || string.IsNullOrEmpty(item.Key)) {
                continue;
            }

            string key = item.Key;
            float[] properties = item.Value;
            // Each entry is [damageType, value, fix]; {"main":[1,125,0]} stores damage type 1,
            // value 125 and fix 0 under "main". Entries with other lengths, null arrays or empty
            // keys are skipped.
            if(properties.Length != 3) {
                continue;
            }
            SkillDamageData data = new SkillDamageData();
            data.damageType = (SKILL_DAMAGE_TYPE)UnityEngine.Mathf.RoundToInt(properties[0]);
            data.value = properties[1];
            data.fix = properties[2];
            dictDamage.Add(key, data);
        }
        Dictionary<int, Dictionary<string, SkillDamageData>> lvFactor;
        if(!m_dicSkillDamage.TryGetValue(id, out lvFactor)) {
            lvFactor = new Dictionary<int, Dictionary<string, SkillDamageData>>();
            m_dicSkillDamage.Add(id, lvFactor);
        }

        // The level is stored even when every entry was skipped. The result is an empty map whose
        // lookups fail by key rather than by level.
        lvFactor.Add(lv, dictDamage);
    }

    /// <summary>
    /// 解析技能伤害数据
    /// </summary>
    void ParseSkillDamage(int id, int lv, string str) {
        // String form of ParseSkillDamageJson, which reads rows shaped as [[key],type,value,fix].
        if(str.Length < 3) {
            return;
        }

        Dictionary<string, SkillDamageData> dictDamage = new Dictionary<string, SkillDamageData>();
        // Substring drops three leading and two trailing characters, and the rows are then split
        // on "],[[". "[[[main],1,125,0],[[sub],2,10,5]]" becomes "main],1,125,0" and
        // "sub],2,10,5", and each of those is split on "]," into key and values.
        string[] factor = Regex.Split(str.Substring(3, str.Length - 5), @"\]\,\[\[");
        for(int i = 0;i < factor.Length;i++) {
            string[] keyValues = Regex.Split(factor[i], @"\]\,");
            if(keyValues.Length != 2) {
                continue;
            }

            string key = keyValues[0];
            string[] values = keyValues[1].Split(',');
            if(values.Length != 3) {
                continue;
            }
            SkillDamageData data = new SkillDamageData();
            data.damageType = (SKILL_DAMAGE_TYPE)int.Parse(values[0]);
            data.value = float.Parse(values[1]);
            data.fix = float.Parse(values[2]);
            dictDamage.Add(key, data);
        }

        Dictionary<int, Dictionary<string, SkillDamageData>> lvFactor;
        if(!m_dicSkillDamage.TryGetValue(id, out lvFactor)) {
            lvFactor = new Dictionary<int, Dictionary<string, SkillDamageData>>();
            m_dicSkillDamage.Add(id, lvFactor);
        }

        lvFactor.Add(lv, dictDamage);
    }

    /// <summary>
    /// 解析技能伤害产生的BUFF
    ///   buffs参数： {"main":[1,0,1]}
    /// </summary>
    void ParseSkillDamageBuff(int id, int lv, Dictionary<string, float[]> buffs) {
        // Null or empty buffs store nothing, and GetSkillDamageBuffData then returns an empty
        // list.
        if(buffs == null || buffs.Count <= 0) {
            return;
        }

        Dictionary<string, List<SkillBuffData>> dictFactor = new Dictionary<string, List<SkillBuffData>>();
        foreach(KeyValuePair<string, float[]> item in buffs) {
            List<SkillBuffData> list = new List<SkillBuffData>();
            if(item.Value == null || string.IsNullOrEmpty(item.Key)) {
                continue;
            }

            string key = item.Key;
            float[] properties = item.Value;
            // Each entry is [buffId, rate, time]; {"main":[1,0,1]} stores a one-item list under
            // "main" with buff 1, rate 0 and time 1. Each key holds exactly one buff, since a
            // fresh list is made per entry.
            if(properties == null || properties.Length != 3) {
                continue;
            }
            SkillBuffData data = new SkillBuffData();
            data.id = UnityEngine.Mathf.RoundToInt(properties[0]);
            data.rate = properties[1];
            data.time = properties[2];
            list.Add(data);
            dictFactor[key] = list;
        }
        Dictionary<int, Dictionary<string, List<SkillBuffData>>> lvFactor;
        if(!m_dicSkillDamageBuff.TryGetValue(id, out lvFactor)) {
            lvFactor = new Dictionary<int, Dictionary<string, List<SkillBuffData>>>();
            m_dicSkillDamageBuff.Add(id, lvFactor);
        }
        // As in the other parsers, Add here throws on a repeated level.
        lvFactor.Add(lv, dictFactor);
    }

    /// <summary>
    /// String form of ParseSkillStateBuff. It captures rows of [stateType, buffId, rate, time] with
    /// the same lazy bracket pattern that ParseSkillState uses.
    /// </summary>
    void ParseSkillStateBuffJson(int id, int lv, string str) {
        if(str.Length < 3) {
            return;
        }

        Dictionary<int, Dictionary<SKILL_STATE_TYPE, List<SkillBuffData>>> lvStateBuff;
        // The id entry is created before any row is checked, so an id can exist with no level
        // under it.
        if(!m_dicSkillStateBuff.TryGetValue(id, out lvStateBuff)) {
            lvStateBuff = new Dictionary<int, Dictionary<SKILL_STATE_TYPE, List<SkillBuffData>>>();
            m_dicSkillStateBuff.Add(id, lvStateBuff);
        }
        
        MatchCollection matchs = Regex.Matches(str.Substring(1), "\\[(.*?)\\]");
        for(int i = 0; i < matchs.Count; i++) {
            string[] attributes = matchs[i].Groups[1].Value.Split(',');
            if(attributes.Length != 4) {
                continue;
            }
            SKILL_STATE_TYPE stateType = (SKILL_STATE_TYPE)int.Parse(attributes[0]);
            Dictionary<SKILL_STATE_TYPE, List<SkillBuffData>> dictBuff;
            // The level map is created lazily and fetched with TryGetValue, so repeated rows and
            // repeated calls append rather than throw.
            if(!lvStateBuff.TryGetValue(lv, out dictBuff)) {
                dictBuff = new Dictionary<SKILL_STATE_TYPE, List<SkillBuffData>>();
                lvStateBuff.Add(lv, dictBuff);
            }
            List<SkillBuffData> data;
            if(!dictBuff.TryGetValue(stateType, out data)) {
                data = new List<SkillBuffData>();
                dictBuff.Add(stateType, data);
            }

            SkillBuffData buff = new SkillBuffData();
            buff.id = int.Parse(attributes[1]);
            buff.rate = float.Parse(attributes[2]);
            buff.time = float.Parse(attributes[3]);
            data.Add(buff);
        }
    }

    /// <summary>
    /// Each row is [stateType, buffId, rate, time]; [[1,2,0.5,0]] appends buff 2 with rate 0.5 and
    /// time 0 to state 1's list. Several rows for one state accumulate in order.
    /// </summary>
    void ParseSkillStateBuff(int id, int lv, float[][] buffs2) {
        if(buffs2 == null || buffs2.Length <= 0) {
            return;
        }

        Dictionary<int, Dictionary<SKILL_STATE_TYPE, List<SkillBuffData>>> lvStateBuff;
        if(!m_dicSkillStateBuff.TryGetValue(id, out lvStateBuff)) {
            lvStateBuff = new Dictionary<int, Dictionary<SKILL_STATE_TYPE, List<SkillBuffData>>>();
            m_dicSkillStateBuff.Add(id, lvStateBuff);
        }

        for(int i = 0; i < buffs2.Length; i++) {
            float[] properties = buffs2[i];
            
            // Null rows and rows whose length is not four are skipped. If all are skipped, the id
            // entry exists without this level, so GetSkillStateBuffData returns an empty list.
            if(buffs2[i] == null || buffs2[i].Length != 4) {
                continue;
            }
            SKILL_STATE_TYPE stateType = (SKILL_STATE_TYPE)UnityEngine.Mathf.RoundToInt(properties[0]);
            Dictionary<SKILL_STATE_TYPE, List<SkillBuffData>> dictBuff;
            // Using TryGetValue instead of Add lets a second parse append to the existing lists
            // rather than throw.
            if(!lvStateBuff.TryGetValue(lv, out dictBuff)) {
                dictBuff = new Dictionary<SKILL_STATE_TYPE, List<SkillBuffData>>();
                lvStateBuff.Add(lv, dictBuff);
            }
            List<SkillBuffData> data;
            if(!dictBuff.TryGetValue(stateType, out data)) {
                data = new List<SkillBuffData>();
                dictBuff.Add(stateType, data);
            }

            SkillBuffData buff = new SkillBuffData();
            buff.id = UnityEngine.Mathf.RoundToInt(properties[1]);
            buff.rate = properties[2];
            buff.time = properties[3];
            data.Add(buff);
        }
    }
    /// <summary>
    /// 获取技能配置
    /// </summary>
    public SkillVo GetSkillConfig(int id, int lv) {
        // An unknown id returns null without logging. A known id whose level is outside 1 to 15
        // returns null and logs an error.
        SkillVo vo = null;
        Dictionary<int, SkillVo> dic;
        m_dicSkill.TryGetValue(id, out dic);
        if(dic != null) {
            dic.TryGetValue(lv, out vo);
            if(vo == null) {
                Logger.LogError(string.Format("[id={0},lv={1}]This skillVo does not exist!!", id, lv));
            }
        }

        return vo;
    }

    /// <summary>
    /// A missing skill or level yields 0, which callers cannot tell apart from a configured zero
    /// cooldown.
    /// </summary>
    public float GetSkillCD(int id, int lv) {
        SkillVo vo = GetSkillConfig(id, lv);
        if(vo != null) {
            return vo.cd;
        }

        return 0;
    }

    public bool IsDestroyDynamicObject(int id, int lv) {
        SkillVo vo = GetSkillConfig(id, lv);
        if(vo != null) {
            // Any nonzero destroy value counts as true; a missing config gives false.
            return vo.destroy != 0;
        }
        return false;
    }

    /// <summary>
    /// 获取技能某状态伤害数据
    /// </summary>
    public bool GetSkillDamageData(int id, int lv, string key, out SkillDamageData data) {
        Dictionary<int, Dictionary<string, SkillDamageData>> lvFactor;
        Dictionary<string, SkillDamageData> factor;
        // The chained TryGetValue calls stop at the first missing id, level or key. The out value
        // is then reassigned to a fresh default and an error is logged.
        if(m_dicSkillDamage.TryGetValue(id, out lvFactor) && lvFactor.TryGetValue(lv, out factor) && factor.TryGetValue(key, out data)) {
            return true;
        }
        data = new SkillDamageData();
        UnityEngine.Debug.LogError("获取技能伤害数据错误：SkillId=" + id + "，SkillLv=" + lv + "，Key=" + key);
        return false;
    }
    /// <summary>
    /// 获取技能按伤害引起的连带技能（如物理命中物体后产生火）
    /// </summary>
    public bool GetSkillDamageBuffData(int id, int lv, string key, out List<SkillBuffData> data) {
        Dictionary<int, Dictionary<string, List<SkillBuffData>>> lvBuff;
        Dictionary<string, List<SkillBuffData>> buff;
        if(m_dicSkillDamageBuff.TryGetValue(id, out lvBuff) && lvBuff.TryGetValue(lv, out buff) && buff.TryGetValue(key, out data)) {
            return true;
        }
        // Unlike the damage and state lookups, a miss here returns an empty list without logging.
        data = new List<SkillBuffData>();
        return false;
    }
    /// <summary>
    /// 获取技能按某个状态引起的连带技能
    /// </summary>
    public bool GetSkillStateBuffData(int id, int lv, SKILL_STATE_TYPE state, out List<SkillBuffData> data) {
        Dictionary<int, Dictionary<SKILL_STATE_TYPE, List<SkillBuffData>>> lvStateBuff;
        Dictionary<SKILL_STATE_TYPE, List<SkillBuffData>> stateBuff;
        if(m_dicSkillStateBuff.TryGetValue(id, out lvStateBuff) && lvStateBuff.TryGetValue(lv, out stateBuff) && stateBuff.TryGetValue(state, out data)) {
            return true;
        }
        // As with damage buffs, a miss gives an empty list and logs nothing.
        data = new List<SkillBuffData>();
        return false;
    }

    public bool GetSkillStates(int id, int lv, out Dictionary<SKILL_STATE_TYPE, SkillStateData> data) {
        Dictionary<int, Dictionary<SKILL_STATE_TYPE, SkillStateData>> lvState;
        if(m_dicSkillStates.TryGetValue(id, out lvState) && lvState.TryGetValue(lv, out data)) {
            return true;
        }
        // On a miss, callers get a new empty dictionary rather than null, so they can iterate the
        // result without a null check.
        data = new Dictionary<SKILL_STATE_TYPE, SkillStateData>();
        UnityEngine.Debug.LogError("获取技能状态字典数据错误：SkillId=" + id + "，SkillLv=" + lv);
        return false;
    }

    public bool GetSkillStateData(int id, int lv, SKILL_STATE_TYPE state, out SkillStateData data) {
        Dictionary<SKILL_STATE_TYPE, SkillStateData> dictState;
        // Because this builds on GetSkillStates, a missing level logs twice: once there and once
        // here. A missing state alone logs only here.
        if(GetSkillStates(id, lv, out dictState) && dictState.TryGetValue(state, out data)) {
            return true;
        }
        data = new SkillStateData();
        UnityEngine.Debug.LogError("获取技能状态数据错误：SkillId=" + id + "，SkillLv=" + lv + "，State=" + state);
        return false;
    }

    public SkillVo GetSkillVoByWeapon(int id) {
        // Resolves the weapon's skill id and always looks up level 1 through the shared
        // DataEntry.skillModel; a null weapon config gives null.
        WeaponVo weapon = DataEntry.weaponModel.GetWeaponConfig(id);
        if (weapon == null)
            return null;

        return DataEntry.skillModel.GetSkillConfig(weapon.skillId, 1);
    }

    /// <summary>
    /// Nothing is released here; the parsed dictionaries keep their contents.
    /// </summary>
    public override void Destruct() {
    }
}
/// <summary>
/// One row of the skill study table, grouped by id and then lev into m_DicSkillStudy.
/// </summary>
[Serializable]
public class SkillStudyVo {
    public int id;

    public int lev;

    public string skillName;

    public string describe;

    public int skillType;

    public int roleLev;
}
