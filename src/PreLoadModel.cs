/*
 * Holds the preload rows read by ParseConfig and hands out the list as it was loaded.
 */
using System.Collections.Generic;
using UnityEngine;


public class PreLoadModel : BaseModel
{
    private List<PreLoadVo> m_preloadList;

	public PreLoadModel()
	{}

	public void ParseConfig(string tableName, string errorTips) 
    {
        m_preloadList = TextReader.ReadConfigList<PreLoadVo>(tableName, errorTips);
    }

    /// <summary>
    /// Returns null until ParseConfig has run, since the constructor does not create the list.
    /// </summary>
    public List<PreLoadVo> getPreLoadList()
    {
        return m_preloadList;
    }

	public string[] getPreLoadStrings(int num=1)
	{
		var builder = new List<string>();

		return builder.ToArray();
	}
}
