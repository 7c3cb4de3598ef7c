/*
 * Loads a name table and builds random names by joining a first part and a second part drawn from
 * two separate lists.
 */
using System;
using Engine.Utility;
using System.Collections.Generic;
using System.IO;

public class NameModel : BaseModel
{
    private Dictionary<Int32, NameVo> m_DicName;
    private List<String> m_firstNameList;
    private List<String> m_secondNameList;

    public NameModel()
    {
        m_DicName = new Dictionary<int, NameVo>();
        m_firstNameList = new List<string>();
        m_secondNameList = new List<string>();
    }

    public void ParseConfig(string tableName, string errorTips)
    {
        // Each row adds its firstname and secondname to the lists. The lists are appended to, not
        // cleared, so a second call adds all the rows again.
        m_DicName = TextReader.ReadConfigs<int, NameVo>(tableName, errorTips);
        Dictionary<int, NameVo>.Enumerator it = m_DicName.GetEnumerator();
        while (it.MoveNext())
        {
            NameVo temp = it.Current.Value;
            m_firstNameList.Add(temp.firstname);
            m_secondNameList.Add(temp.secondname);
        }
    }

    public string GetRandomName()
    {
        // The two parts are drawn independently, so a first part can pair with any row's second
        // part. If either list is empty, the indexing throws.
        System.Random random = new System.Random();
        int i = random.Next(0, m_firstNameList.Count);
        string name = m_firstNameList[i];
        int j = random.Next(0, m_secondNameList.Count);
        string name2 = m_secondNameList[j];

        return (name + name2);
    }

    public NameVo GetNameVo(int nickid)
    {
        return UtilsExtends.GetValue<int, NameVo>(m_DicName, nickid);
    }
}
