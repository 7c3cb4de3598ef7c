using System.Collections.Generic;
using Engine;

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

    public DanModel()
    {
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Role_Grade_req, OnGrade);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Role_Change_nick_sign_sex, OnInfoChange);
    }

    /// <summary>
    /// A player's tier and profile: the own role's go to RoleModel (C2C_DAN_INFO_MAIN), another's here.
    /// </summary>
    private void OnGrade(ProtoBase protocalData)
    {
        Proto_S2C_Role_Grade_req p = protocalData as Proto_S2C_Role_Grade_req;
        RoleModel r = DataEntry.roleModel;
        // The own role by its lobby id (AppConst.USERID): in and after a battle RoleId holds its index there.
        if (p.roleId.ToString() == LuaFramework.AppConst.USERID)
        {
            // A result that raised the cups of a tier already known shows the rank-up.
            if (r.Dan > 0 && p.cup > r.Cup)
            {
                ShowCupUp(p, r);
            }
            r.NickName = p.nick; r.QianMing = p.sign; r.Sex = p.sex; r.Dan = p.grade; r.Star = p.star; r.Cup = p.cup; r.MaxCup = p.max_cup;
            r.Rongyu = p.honorGold; r.Label1 = p.max_one_life_kill; r.Label2 = p.ffa_battle_count; r.Label3 = p.max_ffa_score;
            r.Label7 = p.max_grade; r.Label8 = p.champion_count; r.Label9 = p.total_kill;
            GameDispatcher.Dispatch(CSharpGameEvent.C2C_DAN_INFO_MAIN);
        }
        else
        {
            Id = p.roleId; NickName = p.nick; Qianmin = p.sign; Sex = p.sex; Photo = p.photo_id; Dan = p.grade; Star = p.star; Cup = p.cup; MaxCup = p.max_cup;
            Rongyu = p.honorGold; Label1 = p.max_one_life_kill; Label2 = p.ffa_battle_count; Label3 = p.max_ffa_score; Label8 = p.champion_count; Label9 = p.total_kill;
        }
        GameDispatcher.Dispatch<int>(CSharpGameEvent.C2C_DAN_INFO, p.roleId);
    }

    /// <summary>
    /// The rank-up screen for the cups risen from the role's last ones: with the tier's stars (isUp)
    /// when steps were reached, up being how many (two at most are animated).
    /// </summary>
    private void ShowCupUp(Proto_S2C_Role_Grade_req p, RoleModel r)
    {
        int up = 0;
        foreach (DanVo vo in m_dicDan.Values)
        {
            foreach (int score in vo.score)
            {
                if (score > r.Cup && score <= p.cup)
                {
                    up++;
                }
            }
        }
        DanUpManager.GetInstance().showCupUp(p.grade, p.star, p.cup, p.cup - r.Cup, up > 0 ? 1 : 0, r.Cup, up > 0, System.Math.Min(up, 2), r.Dan, r.Star);
    }

    /// <summary>
    /// The own nick, sign and sex as the server took them (result 0).
    /// </summary>
    private void OnInfoChange(ProtoBase protocalData)
    {
        Proto_S2C_Role_Change_nick_sign_sex p = protocalData as Proto_S2C_Role_Change_nick_sign_sex;
        if (p.result == 0)
        {
            DataEntry.roleModel.NickName = p.nick;
            DataEntry.roleModel.QianMing = p.sign;
            DataEntry.roleModel.Sex = p.sex;
            GameDispatcher.Dispatch(CSharpGameEvent.C2C_ROLEINFO_CHANGED);
            GameDispatcher.Dispatch(CSharpGameEvent.C2C_ROLEINFO_CHANGED_LOGIN);
        }
    }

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
