/// <summary>
/// bufftype of buff_conf_n (BuffMgr.GetBuffType). A buff holds one of each type on an entity; BATI
/// (super armour) clears the control types when it is put on.
/// </summary>
public enum BuffType
{
    CONTINUE_DAMAGE_FIRE = 2,
    MOVE_SPEED = 3,
    CHANGE_PUSH_BACK_DISTANCE = 4,
    CHANGE_PUSH_BACK_TIME = 6,
    CHANGE_PUSH_BACK_SPEED = 7,
    STONE = 8,
    ETB_STATUS_SIGHT = 9,
    BATI = 0x31,
}

/// <summary>
/// Buff ids of buff_conf_n the code puts on by itself.
/// </summary>
public enum BuffConst
{
    ReliveSheild = 1001,
}
