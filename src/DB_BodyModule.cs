/*
 * Plain data row for a body module: id, sex, type, foot type, asset and bundle names, description
 * and parts text.
 */
using System;

public class DB_BodyModule
{
	public int ModuleID { get; set; }
	public int Sex { get; set; }
	public int Type { get; set; }
	public int FootType { get; set; }
	public string AssetName { get; set; }
	public string AssetBundleName { get; set; }
	public string Desc { get; set; }
	public string Parts { get; set; }
}
