/*
 * Holds one skill configuration row as read from JSON. SkillModel.ToTable copies each row into
 * levels 1 to 15, setting lv on each copy and moving the matching lvN table into factor. The
 * parsers then turn states, factor, buffs and buffs2 into lookup data. GetKey returns id.
 */
using System;
using System.Collections.Generic;
using LitJson;

[Serializable]
public class SkillVo : IConfig<int>
{
    public int id;

    public int lv;

    public int nearFar;

    public int target;

    public string name;

    public int destroy;

    public int combat;

    public int skillType = 2;

    public int bullet;

    public float bulletspd;

    public float range;

    public int rangetype;

    public float rangevalue;

    public float cd;

    public int cdTrigger;

    public int energyearn;

    public int energyneed;

    public int skilltype;

    //{"a":[2,1,0]}
    public Dictionary<string, float[]> buffs;

    //[[1,2,0.5,0]]
    public float[][] buffs2;

    public int layerType = 1;

    //[[1,0,2,1,0,0],[2,0.65,3,1,0,0],[3,0.85,0,2,0,0],[4,0.95,3,3,0,0]]
    public float[][] states;

    /// <summary>
    /// Per-level damage tables. ToTable reads lvN by name through reflection, so these fifteen
    /// field names must stay as they are.
    /// </summary>
    public Dictionary<string, float[]> lv1;

    public Dictionary<string, float[]> lv2;

    public Dictionary<string, float[]> lv3;

    public Dictionary<string, float[]> lv4;

    public Dictionary<string, float[]> lv5;

    public Dictionary<string, float[]> lv6;

    public Dictionary<string, float[]> lv7;

    public Dictionary<string, float[]> lv8;

    public Dictionary<string, float[]> lv9;

    public Dictionary<string, float[]> lv10;

    public Dictionary<string, float[]> lv11;

    public Dictionary<string, float[]> lv12;

    public Dictionary<string, float[]> lv13;

    public Dictionary<string, float[]> lv14;

    public Dictionary<string, float[]> lv15;

    /// <summary>
    /// ToTable overwrites this on each level copy with that level's lvN table, so any value loaded
    /// here is replaced.
    /// </summary>
    public Dictionary<string, float[]> factor;

    public int rangepierce;

    public int bulletjudge;

    public int skillpos;

    public int GetKey()
    {
        return id;
    }

    public class KeyValueArray
    {
        public string key;
        public float[] value;
    }
}
