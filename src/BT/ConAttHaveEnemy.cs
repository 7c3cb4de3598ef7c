/*
 * Behaviour-tree condition node whose tips text asks whether any enemy target is within attack
 * range. ConAttHaveEnemyInit stores attackRange, isTrue, readParams and paramsName exactly as
 * passed, with no checks.
 */
using BT;
using UnityEngine;

namespace BT {
    public class ConAttHaveEnemy : ConditionNode {

        public bool readParams = false;
        public float attackRange;

        public string tips = "攻击范围内是否有敌方目标?";
        public string paramsName = string.Empty;

        public void ConAttHaveEnemyInit(bool isTrue, bool readParams, string paramsName, float attackRange) {
            this.isTrue = isTrue;
            this.attackRange = attackRange;

            this.readParams = readParams;
            this.paramsName = paramsName;
        }

        protected override bool condition(AIControl agent) {
            return true;
        }
    }
}
