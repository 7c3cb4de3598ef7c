/*
 * Behaviour-tree condition node whose tips text asks whether the target is within this unit's
 * maximum attack range. ConAtMaxAttackRangeInit assigns attackRange, isTrue, readParams and
 * paramsName from its arguments without validation.
 */
using BT;
using UnityEngine;

namespace BT {
    public class ConAtMaxAttackRange : ConditionNode {

        public bool readParams = false;
        public float attackRange;

        public string tips = "目标是否在自身最大攻击范围内?";
        public string paramsName = string.Empty;

        public void ConAtMaxAttackRangeInit(bool isTrue, bool readParams, string paramsName, float attackRange) {
            this.isTrue = isTrue;
            this.attackRange = attackRange;

            this.readParams = readParams;
            this.paramsName = paramsName;
        }

        protected override bool condition (AIControl agent) {
            return true;
        }
    }
}
