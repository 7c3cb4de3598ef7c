using System.Collections.Generic;

/// <summary>
/// 身体模块: a DB_BodyModule row with its parts parsed, for Avatar.InitNudes.
/// </summary>
public class NudeModule
{
	public int ModuleID;
	public int Type;
	public int FootType;
	public List<int> Parts;
	public string AssetName;
	public string BundleName;

	public NudeModule(DB_BodyModule db)
	{
		ModuleID = db.ModuleID;
		Type = db.Type;
		FootType = db.FootType;
		Parts = Utility.str2IntList(db.Parts);
		AssetName = db.AssetName;
		BundleName = db.AssetBundleName;
	}
}
