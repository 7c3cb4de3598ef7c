/// <summary>
/// 角色类型
/// </summary>
public class RoleType
{
	/// <summary>
	/// Role type ids; ROLE_NUM is a separate count constant.
	/// </summary>
	public const int Rifleman = 1;

	public const int Sniper = 2;

	public const int Scientist = 3;

	public const int ROLE_NUM = 4;
}
