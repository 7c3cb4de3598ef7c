using System.Collections.Generic;

/// <summary>
/// Rank tiers (newsan_conf, tiers numbered from 1), and the tier and profile of the player whose
/// page is open (KongjianPanel; the own role's are in RoleModel).
/// </summary>
public class DanModel : BaseModel
{
    private Dictionary<int, DanVo> m_dicDan;

    public int Id;
    public string NickName;
    public int Sex;
    public int Photo;
    public string Qianmin;
    public int Dan;
    public int Star;
    public int Cup;
    public int MaxCup;
    public int Rongyu;
    public int Label1;
    public int Label2;
    public int Label3;
    public int Label8;
    public int Label9;

    public void ParseConfig(string tableName, string errorTips)
    {
        m_dicDan = JSONReader.ReadConfigs<int, DanVo>(tableName, errorTips);
    }

    public DanVo getDan(int dan)
    {
        return m_dicDan.GetValue(dan);
    }

    public string getDanIcon(int dan)
    {
        return "dan" + dan;
    }

    /// <summary>
    /// Cups that reach star of tier dan.
    /// </summary>
    public int GetScore(int dan, int star)
    {
        return getDan(dan).score[star];
    }

    /// <summary>
    /// Cups of the next step up (the next star, or the next tier's first), 0 at the top.
    /// </summary>
    public int GetNextScore(int dan, int star)
    {
        if (star < getDan(dan).starNum)
        {
            return GetScore(dan, star + 1);
        }
        return m_dicDan.ContainsKey(dan + 1) ? GetScore(dan + 1, 0) : 0;
    }

    /// <summary>
    /// Cups of the step after the next one, 0 past the top.
    /// </summary>
    public int GetNextNextScore(int dan, int star)
    {
        if (star < getDan(dan).starNum)
        {
            return GetNextScore(dan, star + 1);
        }
        return m_dicDan.ContainsKey(dan + 1) ? GetNextScore(dan + 1, 0) : 0;
    }

    /// <summary>
    /// The tier and star a cup count reaches; grade 0 below the first tier.
    /// </summary>
    public Proto_rankplayerinfo GetDanByCup(int cup)
    {
        Proto_rankplayerinfo info = new Proto_rankplayerinfo();
        info.cup = cup;
        foreach (DanVo vo in m_dicDan.Values)
        {
            for (int s = 0; s <= vo.starNum; s++)
            {
                if (cup >= vo.score[s] && (vo.id > info.grade || (vo.id == info.grade && s > info.star)))
                {
                    info.grade = vo.id;
                    info.star = s;
                }
            }
        }
        return info;
    }
}
