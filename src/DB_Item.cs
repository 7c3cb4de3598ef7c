/*
 * Plain data row for one item: costs, unlock and display settings, sex and type, asset and bundle
 * names, use actions with their parameters, suit and hidden-equipment text, and a charm value.
 */
using System;

public class DB_Item
{
	/// <summary>
	/// Log-friendly summary with only id, name, type, sex and asset name; every other field is left
	/// out.
	/// </summary>
	public override string ToString ()
	{
		return string.Format ("DB_Item[id {0}, name {1}, type {2}, sex {3}, asset {4}]", 
			                       ID, Name, Type, Sex, AssetName);
	}

	public int ID { get; set; }
	public string Name { get; set; }
	public int goldcost { get; set; }
	public int diamondcost { get; set; }
	public int unlocklv { get; set; }
	public int unlocktype { get; set; }
	public int IsShow { get; set; }
	public int initialDays { get; set; }
	public string Desc { get; set; }
	public int Sex { get; set; }
	public int MainType { get; set; }
	public int Type { get; set; }
	public string AssetName { get; set; }
	public string AssetBundleName { get; set; }
	public string HideEquips { get; set; }
	public int ShoesType { get; set; }
	public string HideBody { get; set; }
	public int UseLevel { get; set; }
	public int VipLv { get; set; }
	public int EfectiveObjectType { get; set; }
	public int MaxDuplication { get; set; }
	public int ExistTime { get; set; }
	public int BuffId { get; set; }
	public int UseActionType1 { get; set; }
	public string UseActionParam1 { get; set; }
	public int UseActionType2 { get; set; }
	public string UseActionParam2 { get; set; }
	public string SuitEquips { get; set; }
	public string ActionText { get; set; }
	public int LargessGiveCharm { get; set; }
}
