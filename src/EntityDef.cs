/*
 * Shared constants for game entities: follow targets, camps, AI kinds, state-machine parameter and
 * event name strings, movement modes and skill settlement results, grouped as enums or as const
 * members of empty structs.
 */
using UnityEngine;

public enum FOLLOWING_TYPE {
    ENTITY = 0,
    /// <summary>
    /// BODY takes the implicit value 1.
    /// </summary>
    BODY
}

public struct ENTITY_CAMP {
    public const int ATTACKER = 1;
    public const int DEFENDER = 2;
}

public struct TYPE_AI {
    public const int MONSTER = 1;
    public const int PLAYER = 2;
    public const int NPC = 3;
    public const int MOVEABLE = 4;
}

public struct ENTITY_SM_PARAMS {
    public const string BaseEvent = "BaseEvent";
    public const string UpEvent = "UpEvent";
    public const string DirX = "DirX";
    public const string DirY = "DirY";
}

public struct CONST_EVENT_NAME {
    public const string UP = "EVENT_ID_UP";
    public const string DOWN = "EVENT_ID_DOWN";
    public const string ALL = "EVENT_ID_ALL";

    public const string FOOT_DIR_X = "FOOT_DIR_X";
    public const string FOOT_DIR_Y = "FOOT_DIR_Y";
    public const string HIT = "EVENT_HIT";
}

public struct CONST_MOVE_MODE {
    public const int NONE = 0;
    public const int DIRECTOR = 1;
    public const int NAV = 2;
}

/// <summary>
/// Values other than NONE are distinct powers of two, so several results fit in one int; CRIT |
/// POJI gives 10, and each bit can be tested back out.
/// </summary>
public struct TYPE_SKILL_SETTLE {
    public const int NONE = 0;
    public const int BLOCK = 1;
    public const int CRIT = 2;
    public const int ARMOR = 4;
    public const int POJI = 8;
}
