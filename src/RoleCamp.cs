/// <summary>
/// Camps: the two sides of a match (the server's teams 0 and 1), and camps of no side. The other
/// holders are the same values as other files name them.
/// </summary>
public struct RoleCamp
{
    public const int CAMP_A = 0;
    public const int CAMP_B = 1;
}

public struct Camp
{
    public const int NPC = -1;
    public const int ANONYMOUS = -2;
}

public enum EntityCamp
{
    ENTITY_CAMP_NEUTRAL = Camp.ANONYMOUS
}

/// <summary>
/// Situation of an entity, the situation digit of ModAction's animator event ids.
/// </summary>
public struct AISituation
{
    public const int SITUATION_IN_CITY = CONST_SITUATION.CITY_NORMAL;
    public const int SITUATION_IN_BATTLE = CONST_SITUATION.BATTLE_NORMAL;
    public const int SITUATION_IN_ENGAGE = CONST_SITUATION.BATTLE_ENGAGE;
}

public enum PlayerCareers
{
    PC_Zhanshi = 1
}
