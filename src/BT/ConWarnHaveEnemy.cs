/*
 * Behaviour-tree condition node whose tips text asks whether an enemy target is within the alert
 * range, which is held in wsrnRange. ConWarnHaveEnemyInit stores that range and the three shared
 * settings as passed.
 */
using BT;
using UnityEngine;

namespace BT {
    public class ConWarnHaveEnemy : ConditionNode {

        public bool readParams = false;
        public float wsrnRange;

        public string tips = "警戒范围内是否有敌方目标?";
        public string paramsName = string.Empty;

        public void ConWarnHaveEnemyInit(bool isTrue, bool readParams, string paramsName,float wsrnRange) {
            this.isTrue = isTrue;
            this.wsrnRange = wsrnRange;

            this.readParams = readParams;
            this.paramsName = paramsName;
        }

        protected override bool condition(AIControl agent) {
            return true;
        }
    }
}
