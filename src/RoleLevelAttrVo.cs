/// <summary>
/// 
/// 英雄升级属性表
/// 
/// </summary>
public class RoleLevelAttrVo : IConfig<int>
{
	public int id;

	public int lv;

	public int expneed;

	/// <summary>
	/// Each res entry is a size and num pair of type SizeNumArray.
	/// </summary>
	public SizeNumArray[] res;

	public int energymax;

	public int deadenergy;

	public int persecond;

	public int life;

	public int norAtk;

	public int bullet;

	public int bulletspd;

	public int[] skill;

	public int angle;

	public int radius;

	public class SizeNumArray
	{
		public int size;
		
		public int num;
	}


	/// <summary>
	/// The table key is id, not lv.
	/// </summary>
	public int GetKey ()
	{
		return this.id;
	}
}
