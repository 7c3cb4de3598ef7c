/*
 * Serializable config row describing one skill of a role, looked up by roleProto through GetKey.
 */
using System;

[Serializable]
public class SkillRoleVo : IConfig<Int32>
{
    public Int32 roleProto;
    public Int32 skillId;
    public String canLvup;
    public Int32 order;
    public Int32 epos;
    public Int32 skillicon;
    public String position;
    public String rotation;
    public Int32 maxlv;
    public Int32 origiequip;
    public Int32 sort;
    public UnityEngine.Vector3 VecPos;

    public UnityEngine.Vector3 VecRota;


    public int GetKey()
    {
        return this.roleProto;
    }
}
