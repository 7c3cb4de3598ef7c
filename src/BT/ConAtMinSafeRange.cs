/*
 * Behaviour-tree condition node whose tips text asks whether the target is inside this unit's
 * minimum safe distance. ConAtMinSafeRangeInit stores safeRange and the three shared settings
 * exactly as passed.
 */
using BT;
using UnityEngine;

namespace BT {
    public class ConAtMinSafeRange : ConditionNode {

        public bool readParams = false;
        public float safeRange;

        public string tips = "目标是否在自身最小安全距离内?";
        public string paramsName = string.Empty;

        public void ConAtMinSafeRangeInit(bool isTrue, bool readParams, string paramsName, float safeRange) {
            this.isTrue = isTrue;
            this.safeRange = safeRange;

            this.readParams = readParams;
            this.paramsName = paramsName;
        }

        protected override bool condition(AIControl agent) {
            return true;
        }
    }
}
