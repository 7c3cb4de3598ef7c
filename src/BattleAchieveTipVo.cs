/// <summary>
/// One achievement-tip config row with display text, condition, weight, color and sound fields.
/// </summary>
public class BattleAchieveTipVo
{
    public int id;
    public int type;
    public string name;
    public string desc;
    public int condition;
    public int weight;
    public int color;
    public string sound;
}
