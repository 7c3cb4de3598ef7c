/*
 * 名字库
 * */
using System;
using System.Collections.Generic;
using Engine;
using LitJson;
using UnityEngine;

public class NamePoolModel : BaseModel
{

    private string nameStr;
    /// <summary>
    /// Each list holds the comma-separated parts for one name position. They start empty, and
    /// GetRandomName then returns an empty string.
    /// </summary>
    private List<string> m_firstNameList;
    private List<string> m_secondNameList;
    private List<string> m_threeNameList;

    public NamePoolModel()
        : base()
    {
        m_firstNameList = new List<string>();
        m_secondNameList = new List<string>();
        m_threeNameList = new List<string>();
    }


    public void ParseConfig(string tableName, string errorTips)
    {
        // The text is split on newlines. Line one fills the first list, line two the second and
        // line three the third, and extra lines are ignored. Example: "Li,Wang\nXiao\nMing,Hua"
        // gives [Li,Wang], [Xiao], [Ming,Hua].
        nameStr = Singleton<DataManager>.Instance.GetText(tableName);
        string[] nameList = nameStr.Split('\n');

        // Split never yields null entries, so only the length matters. A missing line leaves that
        // position's earlier list unchanged.
        string firstName = (nameList.Length > 0 && nameList[0] != null) ? nameList[0] : null;
        string secondName = (nameList.Length > 1 && nameList[1] != null) ? nameList[1] : null;
        string threeName = (nameList.Length > 2 && nameList[2] != null) ? nameList[2] : null;

        if (firstName != null)
        {
            // An empty line still yields one empty-string entry.
            string[] firstNames = firstName.Split(',');
            m_firstNameList = new List<string>(firstNames);
        }

        if (secondName != null)
        {
            string[] secondNames = secondName.Split(',');
            m_secondNameList = new List<string>(secondNames);
        }

        if (threeName != null)
        {
            string[] threeNames = threeName.Split(',');
            m_threeNameList = new List<string>(threeNames);
        }

    }

    public string GetRandomName()
    {
        System.Random random = new System.Random();
        string firstName = null;
        string secondName = null;
        string threeName = null;

        // Each part is drawn independently with an index in [0, Count). An empty list leaves its
        // part null, and null adds nothing to the concatenation.
        if (m_firstNameList.Count > 0)
        {
            int m_firstIndex = random.Next(0, m_firstNameList.Count);
            firstName = m_firstNameList[m_firstIndex];
        }


        if (m_secondNameList.Count > 0)
        {
            int m_secondIndex = random.Next(0, m_secondNameList.Count);
            secondName = m_secondNameList[m_secondIndex];
        }


        if (m_threeNameList.Count > 0)
        {
            int m_threeIndex = random.Next(0, m_threeNameList.Count);
            threeName = m_threeNameList[m_threeIndex];
        }

        Debug.Log(firstName + secondName + threeName);
        // Parts are joined with no separator. Example: Wang, Xiao and Hua give WangXiaoHua.
        return firstName + secondName + threeName;
    }
    public override void Destruct()
    {

    }
}
