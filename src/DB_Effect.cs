/// <summary>
/// Plain data row linking an effect ID to an asset and its asset bundle.
/// </summary>
public class DB_Effect
{
    public int ID { get; set; }
    public string AssetName { get; set; }
    public string AssetBundleName { get; set; }

}
