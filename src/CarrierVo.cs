/*
 * Crystal config row looked up by id through GetKey: model, icon, camera and sound references,
 * plus speed, range, hp, attack and defence, with a factor for each of the last three.
 */
using UnityEngine;
/// <summary>
/// 
/// 水晶配置
/// 
/// </summary>
public class CarrierVo : IConfig<int>
{
    public int id;

    public string name;

    public int skillId;

    public int modelId;

    public int iconId;

    public string headIcon;

    public string attIcon;

    public string camera;

    public string soundDie;

    public string soundActive;

    public float speed;

    public float range;

    public float maxhp;

    public float att;

    public float def;

    public float maxhpFactor;

    public float attFactor;

    public float defFactor;

    public int effect;

    public int GetKey()
    {
        return id;
    }
}
