/// <summary>
/// Short action ids ModAction turns into animator events: 2 the upper body's stand (also with the
/// gun held), 3 the legs moving by direction, 7 the whole body's idle. The other holders are the
/// same ids as other files name them.
/// </summary>
public struct ActionId
{
    public const int AttackIdle = 2;
    public const int Run = 3;
    public const int Idle = 7;
}

public struct FrameActionType
{
    public const int Stand = ActionId.AttackIdle;
    public const int Run = ActionId.Run;
    public const int Idle = ActionId.Idle;
}

public struct ANIM_CONST
{
    public const int GUN_HOLD = ActionId.AttackIdle;
    public const int RUN = ActionId.Run;
    public const int NORMAL = ActionId.Idle;
}

public enum ActionStatus
{
    Stand = ActionId.AttackIdle,
    Run = ActionId.Run
}

/// <summary>
/// Whole-body poses of the login scene's role models.
/// </summary>
public enum PlayerAction
{
    PA_ConstPlaneCoo = 35,
    PA_ConstRotateCircle = 36
}
