/*
 * Effect that wraps a spawned object; Clear destroys Target through GameObjectExt and leaves
 * AttachTarget alone, and InitEffect has no work.
 */
using UnityEngine;

namespace Buff
{
    /// <summary>
    /// 长时间光效特效
    /// 附加到buff上的大部分特效
    /// </summary>
    class NormalEffect : IBuffEffect
    {
        public GameObject Target = null;
        public GameObject AttachTarget = null;

        public void InitEffect(object param=null)
        {
        }

        public void Clear()
        {
            GameObjectExt.Destroy(Target);
        }
    }
}
