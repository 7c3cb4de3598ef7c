/// <summary>
/// Fields of the skill editor. Outside the editor nothing is drawn and the value stays as it is.
/// </summary>
public static class EditorTools
{
    public static int IntField(Engine.BaseSkillEvent bse, string label, int value)
    {
        return value;
    }
}
