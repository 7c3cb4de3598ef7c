/// <summary>
/// Concrete manager type for IzReplaceDeathShow that adds nothing to the IzCommonItemManager
/// behavior it inherits.
/// </summary>
class IzReplaceDeathShowManager : IzCommonItemManager<IzReplaceDeathShow>
{
	
}
