/// <summary>
/// An entity's behaviour status (stunned, knocked back, dead ...). Several can be set at once and
/// the highest id is the one in force. 58 is floating (EntityBase uses the number), 60 sight
/// (Buff_ETBStatus_SIGHT uses the number).
/// </summary>
public struct ETBStatus
{
    public const int ETBS_NULL = 0;
    public const int ETBS_HOU_YANG = 50;
    public const int ETBS_RIDYIL = 51;
    public const int ETBS_DIZZY = 52;
    public const int ETBS_STRAIGHT_BY_BACK = 53;
    public const int ETBS_HIT_DOWN = 54;
    public const int ETBS_HIT_FLY = 55;
    public const int ETBS_SIGHT = 60;
    public const int ETBS_DEAD = 61;
}

public struct ETBEntityStatus
{
    public const int DEAD = ETBStatus.ETBS_DEAD;
}

public struct ENTITY_TREE_BEHAVIOR_STATUE
{
    /// <summary>
    /// A boss waiting to be born: it is not updated until the status is removed.
    /// </summary>
    public const int BOSS_NO_BORN = 56;
}
