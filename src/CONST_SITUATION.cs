/*
 * Integer codes for an entity's situation: the default 0, one city state and three battle states.
 */
using UnityEngine;

public class CONST_SITUATION
{
    public const int DEFAULT = 0;  //默认状态
    public const int CITY_NORMAL = 1;     //城市休闲状态
    public const int BATTLE_NORMAL = 2;   //战斗正常状态
    public const int BATTLE_WEAK = 3;     //战斗虚弱状态
    public const int BATTLE_ENGAGE = 4;   //战斗火拼状态
}
