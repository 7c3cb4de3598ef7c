/*
 * Holds one buff event's data and picks an entity from it by role code.
 */
namespace Buff
{
    using System.Collections.Generic;

    public class BuffEventContext
    {
        public BuffBase buff;
        public BuffEvent buffEvent;
        public EntityBase caster;
        public EntityBase owner;
        public EntityBase trigger;
        public float time;
        public Dictionary<string, object> paramList = new Dictionary<string, object>();

        /// <summary>
        /// Maps 1 to caster, 2 to owner and 3 to trigger; any other code falls back to owner.
        /// </summary>
        public EntityBase Who(int who)
        {
            if (who == 2)
            {
                return this.owner;
            }
            if (who == 1)
            {
                return this.caster;
            }
            if (who == 3)
            {
                return this.trigger;
            }
            return this.owner;
        }

        /// <summary>
        /// On an unknown name TryGetValue overwrites value with null, so null comes back, not -1.
        /// </summary>
        public object GetParam(string paramName)
        {
            object value = -1;
            this.paramList.TryGetValue(paramName, out value);
            return value;
        }
    }
}
