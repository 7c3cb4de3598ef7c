/// <summary>
/// Config row keyed by its index, pairing an effect-table id with a weight.
/// </summary>
public class RolePreLoadVo : IConfig<int>
{
	// index
	public int index;
	// 对应effect表
	public int effectid;
	// 权重
	public int weights;

	public RolePreLoadVo()
	{
	}			

	public int GetKey()
	{
		return index;
	}
}
