/*
 * Row types for the name table and the title table; each returns its id column through GetKey,
 * which serves as the dictionary key.
 */
using System;
using System.Collections.Generic;


[Serializable]
public class NameVo : IConfig<int>
{
	public Int32 id;

    public string firstname;

    public string secondname;

    public NameVo()
  	{
  	}
  	public int GetKey()
  	{
  		return  id;
  	}
}

[Serializable]
public class NickVo : IConfig<int>
{
	public Int32 nickid;

    public string nickname;

    public string nickicon;

    public Int32 level;

    public string nature;

    public string tiaojian;

    public string time;

    public Int32 type;

    public Int32 getType;

    public Int32 param;

    /// <summary>
    /// NickModel.ParseConfig fills natureList from nature, with ids above 100 reduced by 100.
    /// </summary>
    public List<float> natureList;

    public NickVo()
  	{
  	}
  	public int GetKey()
  	{
  		return  nickid;
  	}
}
