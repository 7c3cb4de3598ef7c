/// <summary>
/// Serializable guide tip row: id, description text, and start and end values.
/// </summary>
[System.Serializable]
public class BattleGuideTipVo
{
    public int id;
    public string desc;
    public int start;
    public int end;
}
