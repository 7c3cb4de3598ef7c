/// <summary>
/// Makes and pools IzCommonEffects and ticks the playing ones (IzCommonItemManager).
/// </summary>
public class IzCommonEffectManager : IzCommonItemManager<IzCommonEffect>
{
    public static new readonly IzCommonEffectManager ms_kSig = new IzCommonEffectManager();

    public IzCommonEffect CreateEffect(uint uiEffectID)
    {
        IzCommonEffect kEffect = GetItem();
        kEffect.Init(uiEffectID);
        return kEffect;
    }
}
