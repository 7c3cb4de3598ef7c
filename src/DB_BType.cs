/// <summary>
/// Plain data row holding one BType id and its name.
/// </summary>
public class DB_BType
{
    public int BType { get; set; }
	public string BTypeName { get; set; }
}
