/*
 * Behaviour-tree condition node whose tips text asks whether this unit is inside the enemy base.
 * Its Init sets only isTrue, readParams and paramsName, storing each argument unchanged.
 */
using BT;
using UnityEngine;

namespace BT {
    public class ConIsAtEnemyBase :ConditionNode {
        public bool readParams = false;

        public string tips = "自己是否在敌方基地内?";
        public string paramsName = string.Empty;

        public void ConIsAtEnemyBaseInit(bool isTrue, bool readParams, string paramsName) {
            this.isTrue = isTrue;

            this.readParams = readParams;
            this.paramsName = paramsName;
        }

        protected override bool condition(AIControl agent) {
            return true;
        }
    }
}
