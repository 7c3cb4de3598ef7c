/// <summary>
/// The normal-skill line MoveController drives from right-side touches: a skill joystick fed with
/// TouchExt phases (down, begin drag, drag, up).
/// </summary>
public class SkillLine : DynamicSkillJoystick
{
}
