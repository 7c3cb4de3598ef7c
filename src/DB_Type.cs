/// <summary>
/// Plain data row pairing an MType id and name with a BType id and name.
/// </summary>
public class DB_Type
{
	public int MType { get; set; }
	public string MTypeName { get; set; }
	public int BType { get; set; }
	public string BTypeName { get; set; }
}
