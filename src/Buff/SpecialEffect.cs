/*
 * Base effect whose three virtual methods do nothing; subclasses override InitEffect, Clear and
 * ForceClear as needed.
 */
namespace Buff
{
    /// <summary>
    /// 特殊特效
    /// 击退，下沉等
    /// 这类特效每一个版本各不相同，不会经常复用。
    /// </summary>
    public class SpecialEffect : IBuffEffect
    {
        public virtual void InitEffect(object param=null)
        {
        }

        public virtual void Clear()
        {
        }

        //如果在buff执行结束前提前结束，需要调用该函数
        public virtual void ForceClear()
        {
        }
    }

}
