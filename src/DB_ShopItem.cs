/// <summary>
/// Plain data row for one shop entry: item and its type, shop and label, money type, four prices by
/// duration, a discount, integer start and end times, and two limit values.
/// </summary>
public class DB_ShopItem
{
	public int ItemID { get; set; }
	public int ItemType { get; set; }
	public int ShopType { get; set; }
	public int ShopLabel { get; set; }
	public int MoneyType { get; set; }
	public int SevenDayPrice { get; set; }
	public int OneMonthPrice { get; set; }
	public int ThreeMonthPrice { get; set; }
	public int PermanentPrice { get; set; }
	public int Discount { get; set; }
	public int LimitedTimeStart { get; set; }
	public int LimitedTimeEnd { get; set; }
	public int LimitNum { get; set; }
	public int LimitTeamLv { get; set; }
}
