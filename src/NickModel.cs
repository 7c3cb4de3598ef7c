/*
 * Holds the title table and computes the score a title would give the role. ParseConfig loads the
 * rows keyed by nickid, records every id in allNick and converts each row's nature string into a
 * float list. curId marks the title treated as current, with 0 meaning none; GetNickState and
 * GetZhanli both read it. GetZhanli parses the nature strings of the chosen and current titles
 * into id and value pairs and turns each pair into one of fourteen attribute amounts using the
 * role's final attributes. It then hands the amounts to DamSettle for a single score.
 */
using System;
using Engine.Utility;
using System.Collections.Generic;
using System.IO;

public class NickModel : BaseModel
{
    private Dictionary<Int32, NickVo> m_DicNick;
    /// <summary>
    /// ParseConfig adds ids to allNick in the dictionary's enumeration order and does not clear it
    /// first, so parsing twice repeats every id.
    /// </summary>
    public List<int> allNick = new List<int>();
    /// <summary>
    /// curId is the title compared against in GetNickState and divided out in GetZhanli; 0 means no
    /// current title.
    /// </summary>
    public int curId;

    public NickModel()
    {
        m_DicNick = new Dictionary<int, NickVo>();
    }

    public void ParseConfig(string tableName, string errorTips)
    {
        // The loaded dictionary replaces the empty one from the constructor; the loop then fills
        // allNick and each row's natureList.
        m_DicNick = TextReader.ReadConfigs<int, NickVo>(tableName, errorTips);
        Dictionary<int, NickVo>.Enumerator it = m_DicNick.GetEnumerator();
        while (it.MoveNext())
        {
            NickVo tempNickVo = it.Current.Value;
            allNick.Add(tempNickVo.nickid);
            // natureList is set on the stored row object itself, so later GetNickVo calls return
            // the row with its parsed list.
            ParseStrFloat(tempNickVo.nature, out tempNickVo.natureList);
        }
    }

    /// <summary>
    /// Returns the row for nickid through UtilsExtends.GetValue. The methods below read fields from
    /// the result directly.
    /// </summary>
    public NickVo GetNickVo(int nickid)
    {
        return UtilsExtends.GetValue<int, NickVo>(m_DicNick, nickid);
    }

    public List<NickVo> GetNickList()
    {
        List<NickVo> result = new List<NickVo>();
        Int32 count = m_DicNick.Count;
        // Keys 1 through Count are looked up in order, so the result matches the table only when
        // its ids run from 1 without gaps. An id above Count is left out.
        for (int i = 1; i <= count; i++)
        {
            result.Add(UtilsExtends.GetValue<int, NickVo>(m_DicNick, i));
        }
        return result;
    }

    public List<int> GetNonNick()
    {
        List<int> result = new List<int>();

        return result;
    }

    /// <summary>
    /// The live dictionary is returned, so a caller's changes affect every lookup in this model.
    /// </summary>
    public Dictionary<int, NickVo> GetNickDic()
    {
        return m_DicNick;
    }


    private void ParseStr(string str, out List<int> list)
    {
        list = new List<int>();
        // Null, empty and the literal [] all give an empty list. Otherwise the first and last
        // characters are dropped as the outer brackets and the rest is split on braces and commas,
        // so [{3,4},{5,6}] gives 3, 4, 5, 6. A piece that is not an integer makes Int32.Parse
        // throw.
        if (!string.IsNullOrEmpty(str) && !str.Equals("[]"))
        {
            string temp = str.Substring(1, str.Length - 2);
            string[] strArr = temp.Split(new char[] { '{', '}', ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < strArr.Length; i++)
            {
                list.Add(Int32.Parse(strArr[i]));
            }
        }
    }

    private void ParseStrFloat(string str, out List<float> list)
    {
        list = new List<float>();
        // Reads the same format as ParseStr, but into floats. At even positions, which hold ids, a
        // value above 100 loses 100: for [{101,0.2},{5,30}], the pieces 101, 0.2, 5, 30 become 1,
        // 0.2, 5, 30.
        if (!string.IsNullOrEmpty(str) && !str.Equals("[]"))
        {
            string temp = str.Substring(1, str.Length - 2);
            string[] strArr = temp.Split(new char[] { '{', '}', ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < strArr.Length; i++)
            {
                // Only even positions are reduced, so a value above 100 at an odd position is kept
                // as it is.
                if (i % 2 == 0 && float.Parse(strArr[i]) > 100)
                {
                    float a = float.Parse(strArr[i]) - 100;
                    list.Add(a);
                }
                else
                {
                    list.Add(float.Parse(strArr[i]));
                }
            }
        }
    }

    public int GetNickState(NickVo vo)
    {
        // The state is 0 for ids in GetNonNick, 1 when there is no current title or vo is a
        // different one, and 2 when vo is the current title. With curId 3, nickid 3 gives 2 and
        // nickid 4 gives 1.
        if (GetNonNick().Contains(vo.nickid))
            return 0;
        else
        {
            if (curId == 0 || (curId != 0 && curId != vo.nickid))
                return 1;
            else
                return 2;
        }
    }

    public string GetCurNick()
    {
        // A Nick of 0 means the role has no title, so a fixed placeholder text is returned instead
        // of doing a lookup.
        if (DataEntry.roleModel.Nick == 0)
        {
            return "暂无称号";
        }
        return GetNickVo(DataEntry.roleModel.Nick).nickname;
    }

    /// <summary>
    /// Returns the score title id would give, removing the current title's share from ratio
    /// attributes so the role's final attributes are measured without it. The chosen id, and curId
    /// when set, must be in the table, because their nature strings are read directly from the
    /// looked-up rows.
    /// </summary>
    public float GetZhanli(int id)
    {
        string nature = GetNickVo(id).nature;
        string tempCurNature = string.Empty;
        if (curId != 0)
            tempCurNature = GetNickVo(curId).nature;
        Dictionary<int, float> tempNatureDic = new Dictionary<int, float>();
        Dictionary<int, float> tempCurNatureDic = null;
        // For [{113,0.2},{5,30}] this gives 113, 0.2, 5, 30, with ids at even positions and values
        // at odd ones. An odd number of pieces makes the read at i + 1 in the loop below throw.
        string[] tempNatureArr = nature.Split(new char[] { '[', ']', '{', '}', ','}, StringSplitOptions.RemoveEmptyEntries);

        string[] curTempArr = null;
        if (curId != 0)
        {
            tempCurNatureDic = new Dictionary<int, float>();
            // The current title is read only when curId is set. Otherwise tempCurNature stays
            // empty and curTempArr stays null, and every later use of curTempArr sits behind a
            // curId != 0 test.
            curTempArr = tempCurNature.Split(new char[] { '[', ']', '{', '}', ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Line up the current title's values with the new title's ids, using "0" where the id is absent.
            string[] curPairs = curTempArr;
            curTempArr = new string[tempNatureArr.Length];
            // With new pieces 101, 0.2, 13, 50 and current pieces 13, 5, 101, 0.1, the aligned
            // array is 0, 0.1, 0, 5. Each odd slot takes the current value for the id just before
            // it, and each even slot stays 0.
            for (int j = 0; j < curTempArr.Length; j++)
            {
                curTempArr[j] = "0";
                if (j % 2 == 1)
                    for (int k = 0; k + 1 < curPairs.Length; k += 2)
                        if (Int32.Parse(curPairs[k]) == Int32.Parse(tempNatureArr[j - 1]))
                            curTempArr[j] = curPairs[k + 1];
            }
        }
        // All fourteen amounts start at 0, so any attribute the title does not list enters the
        // score as 0.
        float HPKZSH = 0;
        float JGKZSH = 0;
        float HPFF = 0;
        float JGFF = 0;
        float HPDFSH = 0;
        float JGDFSH = 0;
        float HPBJ = 0;
        float JGBJ = 0;
        float WLBJ = 0;
        float WLGJ = 0;
        float xs = 0;
        float yys = 0;
        float sxs = 0;
        float jcs = 0;

        for (int i = 0; i < tempNatureArr.Length; i += 2)
        {
            // Dictionary.Add throws on a repeated id, so a nature string that lists the same id
            // twice fails here.
            tempNatureDic.Add(Int32.Parse(tempNatureArr[i]), float.Parse(tempNatureArr[i + 1]));
            // The id modulo 100 picks the attribute slot, and an id above 100 marks a ratio of the
            // role's final attribute. Id 13 with value 50 sets HPFF to 50. Id 113 with value 0.2
            // sets HPFF to GetAttrFinal(13) * 0.2, divided by 1 plus the current title's value
            // when there is one. An id whose remainder has no case is skipped, and a later pair
            // for the same slot overwrites an earlier one.
            switch (Int32.Parse(tempNatureArr[i]) % 100)
            {
                case 1:
                    if (Int32.Parse(tempNatureArr[i]) > 100)
                    {
                        if (curId != 0)
                        {
                            // The current title's value is taken for the same id. With a final
                            // value of 1000, current 0.1 and new 0.2,
                            // this gives 1000 / 1.1 * 0.2 ≈ 181.8. Without a current title it
                            // gives 1000 * 0.2 = 200. When the current title lacks the id, the
                            // attribute is used undivided.
                            if (curTempArr.Length < i + 2)
                                HPKZSH = DataEntry.roleModel.GetAttrFinal(1) * float.Parse(tempNatureArr[i + 1]);
                            else
                                HPKZSH = DataEntry.roleModel.GetAttrFinal(1) / (1 + float.Parse(curTempArr[i + 1])) * float.Parse(tempNatureArr[i + 1]);
                        }
                        else
                        {
                            HPKZSH = DataEntry.roleModel.GetAttrFinal(1) * float.Parse(tempNatureArr[i + 1]);
                        }
                    }
                    else
                    {
                        // A flat id, 100 or below, supplies its value as the amount unchanged,
                        // with no current-title correction.
                        HPKZSH = float.Parse(tempNatureArr[i + 1]);
                    }
                    break;
                // Each case below repeats the case 1 steps for its own slot number, which is also
                // the number passed to GetAttrFinal.
                case 10:
                    if (Int32.Parse(tempNatureArr[i]) > 100)
                    {
                        if (curId != 0)
                        {
                            if (curTempArr.Length < i + 2)
                                JGKZSH = DataEntry.roleModel.GetAttrFinal(10) * float.Parse(tempNatureArr[i + 1]);
                            else
                                JGKZSH = DataEntry.roleModel.GetAttrFinal(10) / (1 + float.Parse(curTempArr[i + 1])) * float.Parse(tempNatureArr[i + 1]);
                        }
                        else
                        {
                            JGKZSH = DataEntry.roleModel.GetAttrFinal(10) * float.Parse(tempNatureArr[i + 1]);
                        }
                    }
                    else
                    {
                        JGKZSH = float.Parse(tempNatureArr[i + 1]);
                    }
                    break;
                case 13:
                    if (Int32.Parse(tempNatureArr[i]) > 100)
                    {
                        if (curId != 0)
                        {
                            if (curTempArr.Length < i + 2)
                                HPFF = DataEntry.roleModel.GetAttrFinal(13) * float.Parse(tempNatureArr[i + 1]);
                            else
                                HPFF = DataEntry.roleModel.GetAttrFinal(13) / (1 + float.Parse(curTempArr[i + 1])) * float.Parse(tempNatureArr[i + 1]);
                        }
                        else
                        {
                            HPFF = DataEntry.roleModel.GetAttrFinal(13) * float.Parse(tempNatureArr[i + 1]);
                        }
                    }
                    else
                    {
                        HPFF = float.Parse(tempNatureArr[i + 1]);
                    }
                    break;
                case 14:
                    if (Int32.Parse(tempNatureArr[i]) > 100)
                    {
                        if (curId != 0)
                        {
                            if (curTempArr.Length < i + 2)
                                JGFF = DataEntry.roleModel.GetAttrFinal(14) * float.Parse(tempNatureArr[i + 1]);
                            else
                                JGFF = DataEntry.roleModel.GetAttrFinal(14) / (1 + float.Parse(curTempArr[i + 1])) * float.Parse(tempNatureArr[i + 1]);
                        }
                        else
                        {
                            JGFF = DataEntry.roleModel.GetAttrFinal(14) * float.Parse(tempNatureArr[i + 1]);
                        }
                    }
                    else
                    {
                        JGFF = float.Parse(tempNatureArr[i + 1]);
                    }
                    break;
                case 16:
                    if (Int32.Parse(tempNatureArr[i]) > 100)
                    {
                        if (curId != 0)
                        {
                            if (curTempArr.Length < i + 2)
                                HPDFSH = DataEntry.roleModel.GetAttrFinal(16) * float.Parse(tempNatureArr[i + 1]);
                            else
                                HPDFSH = DataEntry.roleModel.GetAttrFinal(16) / (1 + float.Parse(curTempArr[i + 1])) * float.Parse(tempNatureArr[i + 1]);
                        }
                        else
                        {
                            HPDFSH = DataEntry.roleModel.GetAttrFinal(16) * float.Parse(tempNatureArr[i + 1]);
                        }
                    }
                    else
                    {
                        HPDFSH = float.Parse(tempNatureArr[i + 1]);
                    }
                    break;
                case 27:
                    if (Int32.Parse(tempNatureArr[i]) > 100)
                    {
                        if (curId != 0)
                        {
                            if (curTempArr.Length < i + 2)
                                JGDFSH = DataEntry.roleModel.GetAttrFinal(27) * float.Parse(tempNatureArr[i + 1]);
                            else
                                JGDFSH = DataEntry.roleModel.GetAttrFinal(27) / (1 + float.Parse(curTempArr[i + 1])) * float.Parse(tempNatureArr[i + 1]);
                        }
                        else
                        {
                            JGDFSH = DataEntry.roleModel.GetAttrFinal(27) * float.Parse(tempNatureArr[i + 1]);
                        }
                    }
                    else
                    {
                        JGDFSH = float.Parse(tempNatureArr[i + 1]);
                    }
                    break;
                case 29:
                    if (Int32.Parse(tempNatureArr[i]) > 100)
                    {
                        if (curId != 0)
                        {
                            if (curTempArr.Length < i + 2)
                                HPBJ = DataEntry.roleModel.GetAttrFinal(29) * float.Parse(tempNatureArr[i + 1]);
                            else
                                HPBJ = DataEntry.roleModel.GetAttrFinal(29) / (1 + float.Parse(curTempArr[i + 1])) * float.Parse(tempNatureArr[i + 1]);
                        }
                        else
                        {
                            HPBJ = DataEntry.roleModel.GetAttrFinal(29) * float.Parse(tempNatureArr[i + 1]);
                        }
                    }
                    else
                    {
                        HPBJ = float.Parse(tempNatureArr[i + 1]);
                    }
                    break;
                // The cases are not in numeric order, but their order has no effect, since each id
                // matches at most one case.
                case 12:
                    if (Int32.Parse(tempNatureArr[i]) > 100)
                    {
                        if (curId != 0)
                        {
                            if (curTempArr.Length < i + 2)
                                JGBJ = DataEntry.roleModel.GetAttrFinal(12) * float.Parse(tempNatureArr[i + 1]);
                            else
                                JGBJ = DataEntry.roleModel.GetAttrFinal(12) / (1 + float.Parse(curTempArr[i + 1])) * float.Parse(tempNatureArr[i + 1]);
                        }
                        else
                        {
                            JGBJ = DataEntry.roleModel.GetAttrFinal(12) * float.Parse(tempNatureArr[i + 1]);
                        }
                    }
                    else
                    {
                        JGBJ = float.Parse(tempNatureArr[i + 1]);
                    }
                    break;
                case 11:
                    if (Int32.Parse(tempNatureArr[i]) > 100)
                    {
                        if (curId != 0)
                        {
                            if (curTempArr.Length < i + 2)
                                WLBJ = DataEntry.roleModel.GetAttrFinal(11) * float.Parse(tempNatureArr[i + 1]);
                            else
                                WLBJ = DataEntry.roleModel.GetAttrFinal(11) / (1 + float.Parse(curTempArr[i + 1])) * float.Parse(tempNatureArr[i + 1]);
                        }
                        else
                        {
                            WLBJ = DataEntry.roleModel.GetAttrFinal(11) * float.Parse(tempNatureArr[i + 1]);
                        }
                    }
                    else
                    {
                        WLBJ = float.Parse(tempNatureArr[i + 1]);
                    }
                    break;
                case 18:
                    if (Int32.Parse(tempNatureArr[i]) > 100)
                    {
                        if (curId != 0)
                        {
                            if (curTempArr.Length < i + 2)
                                WLGJ = DataEntry.roleModel.GetAttrFinal(18) * float.Parse(tempNatureArr[i + 1]);
                            else
                                WLGJ = DataEntry.roleModel.GetAttrFinal(18) / (1 + float.Parse(curTempArr[i + 1])) * float.Parse(tempNatureArr[i + 1]);
                        }
                        else
                        {
                            WLGJ = DataEntry.roleModel.GetAttrFinal(18) * float.Parse(tempNatureArr[i + 1]);
                        }
                    }
                    else
                    {
                        WLGJ = float.Parse(tempNatureArr[i + 1]);
                    }
                    break;
                case 28://心数
                    if (Int32.Parse(tempNatureArr[i]) > 100)
                    {
                        if (curId != 0)
                        {
                            if (curTempArr.Length < i + 2)
                            {
                                xs = DataEntry.roleModel.GetAttrFinal(28) * float.Parse(tempNatureArr[i + 1]);
                            }
                            else
                                xs = DataEntry.roleModel.GetAttrFinal(28) / (1 + float.Parse(curTempArr[i + 1])) * float.Parse(tempNatureArr[i + 1]);
                        }
                        else
                        {
                            xs = DataEntry.roleModel.GetAttrFinal(28) * float.Parse(tempNatureArr[i + 1]);
                        }
                    }
                    else
                    {
                        xs = float.Parse(tempNatureArr[i + 1]);
                    }
                    break;
                case 22://御数
                    if (Int32.Parse(tempNatureArr[i]) > 100)
                    {
                        if (curId != 0)
                        {
                            if (curTempArr.Length < i + 2)
                            {
                                yys = DataEntry.roleModel.GetAttrFinal(22) * float.Parse(tempNatureArr[i + 1]);
                            }
                            else
                                yys = DataEntry.roleModel.GetAttrFinal(22) / (1 + float.Parse(curTempArr[i + 1])) * float.Parse(tempNatureArr[i + 1]);
                        }
                        else
                        {
                            yys = DataEntry.roleModel.GetAttrFinal(22) * float.Parse(tempNatureArr[i + 1]);
                        }
                    }
                    else
                    {
                        yys = float.Parse(tempNatureArr[i + 1]);
                    }
                    break;
                case 20://术数
                    if (Int32.Parse(tempNatureArr[i]) > 100)
                    {
                        if (curId != 0)
                        {
                            if (curTempArr.Length < i + 2)
                            {
                                sxs = DataEntry.roleModel.GetAttrFinal(20) * float.Parse(tempNatureArr[i + 1]);
                            }
                            else
                                sxs = DataEntry.roleModel.GetAttrFinal(20) / (1 + float.Parse(curTempArr[i + 1])) * float.Parse(tempNatureArr[i + 1]);
                        }
                        else
                        {
                            sxs = DataEntry.roleModel.GetAttrFinal(20) * float.Parse(tempNatureArr[i + 1]);
                        }
                    }
                    else
                    {
                        sxs = float.Parse(tempNatureArr[i + 1]);
                    }
                    break;
                case 21://根数
                    if (Int32.Parse(tempNatureArr[i]) > 100)
                    {
                        if (curId != 0)
                        {
                            if (curTempArr.Length < i + 2)
                            {
                                jcs = DataEntry.roleModel.GetAttrFinal(21) * float.Parse(tempNatureArr[i + 1]);
                            }
                            else
                                jcs = DataEntry.roleModel.GetAttrFinal(21) / (1 + float.Parse(curTempArr[i + 1])) * float.Parse(tempNatureArr[i + 1]);
                        }
                        else
                        {
                            jcs = DataEntry.roleModel.GetAttrFinal(21) * float.Parse(tempNatureArr[i + 1]);
                        }
                    }
                    else
                    {
                        jcs = float.Parse(tempNatureArr[i + 1]);
                    }
                    break;
            }
        }
        // The fourteen amounts go to GetBtScoreValue in a fixed order, and its result is the
        // returned score.
        return Singleton<Engine.DamSettle>.Instance.GetBtScoreValue(HPKZSH, JGKZSH, HPFF, JGFF, HPDFSH, JGDFSH, HPBJ, JGBJ, WLBJ, WLGJ, xs, yys, sxs, jcs);
    }

    public string GetNickNameById(int id)
    {
        // Id 0 gives an empty string without a table lookup; any other id is looked up and its
        // nickname returned.
        if (id == 0)
        {
            return string.Empty;
        }

        return GetNickVo(id).nickname;
    }
}
