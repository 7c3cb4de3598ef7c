/*
 * Keeps the effects attached to one target, keyed by id. A shader effect is stored under the
 * negated id so it can share an id with another effect, and at most one shader effect is held at a
 * time. RemoveEffect clears and drops both keys for an id, and RemoveAllEffect clears every effect
 * and empties the map.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Buff
{
    /// <summary>
    /// 用于添加特效结合体
    /// </summary>
    internal class BuffEffects
    {
        public EntityBase Target;
        public PropsProxy Props;
        public Dictionary<int, IBuffEffect> Effects;

        /// <summary>
        /// 当前buff是否有正在运行的ShaderEffect特效
        /// </summary>
        public bool HasShader = false;

        public BuffEffects(EntityBase target, PropsProxy props)
        {
            Target = target;
            Props = props;
            Effects = new Dictionary<int, IBuffEffect>();
        }

        public void AddEffect(int id, IBuffEffect effect)
        {
            int key = id;
            if (effect is ShaderEffect)
            {
                if (HasShader)
                {
                    return;
                }

                // For example, id 5 stores a shader at -5 beside another effect at 5; for id 0
                // both keys are 0, so the later add is dropped.
                key = -id; //将key取反和其他类型Effects做区分
            }

            if (Effects.ContainsKey(key))
            {
                // With a duplicate key, the stored effect stays in place and the new one is
                // neither stored nor cleared.
                return;
            }

            Effects.Add(key, effect);

            if (effect is ShaderEffect)
            {
                HasShader = true;
            }
        }

        public void RemoveEffect(int id)
        {
            IBuffEffect effect = null;
            Effects.TryGetValue(id, out effect);

            IBuffEffect shaderEffect = null;
            Effects.TryGetValue(-id, out shaderEffect);

            // The flag is reset when either key holds a shader effect.
            if ((effect is ShaderEffect) || (shaderEffect is ShaderEffect))
            {
                HasShader = false;
            }

            if (effect != null)
            {
                effect.Clear();
                Effects.Remove(id);
            }

            if (shaderEffect != null)
            {
                shaderEffect.Clear();
                Effects.Remove(-id); //key取反
            }
        }

        public void RemoveAllEffect()
        {
            HasShader = false;
            if (Effects.Count <= 0)
            {
                return;
            }
            if (Effects.Equals(null))
            {
                return;
            }

            var enumerator = Effects.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var pair = enumerator.Current;
                IBuffEffect effect = pair.Value;
                effect.Clear();
            }
            Effects.Clear();
        }
    }
}
