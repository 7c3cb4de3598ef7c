/// <summary>
/// Serializable weapon config row keyed by id, holding a prefab id, the weapon type and three
/// timing values.
/// </summary>
[System.Serializable]
public class WeaponNewVo : IConfig<int>
{
	// ID
	public int id;
	// PrefabID
	public int prefabid;
	// 武器类型-1近战2霰弹枪3步枪4冲锋枪5手枪
	public int type;
	// 准备时间
	public int energy;
	// 预热时间
	public int persecond;
	// 无效时间
	public int deadenergy;

	public WeaponNewVo()
	{
	}			

	public int GetKey()
	{
		return id;
	}
}
