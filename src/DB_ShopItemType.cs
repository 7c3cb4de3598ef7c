/*
 * Plain data row mapping an ID to type, main and sub type, description and item type text.
 */
using System;

public class DB_ShopItemType
{
	public int ID { get; set; }
	public int Type { get; set; }
	public int MainType { get; set; }
	public int SubType { get; set; }
	public string Desc { get; set; }
	public string ItemType { get; set; }
}
