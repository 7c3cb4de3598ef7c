/*
 * Serializable weapon record with prototype and skin ids, three skill levels and skin names.
 */
using System;

[Serializable]
public class WeaponInfo
{
    public Int32 proto_id;
    public Int32 skin_id;
    public Int32 skill_0_lv;
    public Int32 skill_1_lv;
    public Int32 skill_2_lv;

    public String[] skins;

}
