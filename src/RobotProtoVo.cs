/*
 * Plain data holder for a robot's look and loadout, with skill and Equips lists created empty for
 * every instance.
 */
using System;
using Engine.Utility;
using System.Collections.Generic;
public class RobotProtoVo
{
    public Int32 id;
    public Int32 Sex;
    public Int32 weapon;
    public Int32 wpEquip;
    public Int32 icon;
    public string name;
    public List<Int32> skill = new List<Int32>();
    public List<Int32> Equips = new List<Int32>();
}
