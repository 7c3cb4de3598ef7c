/*
 * Behaviour-tree condition node whose tips text asks whether this unit is under fire from an enemy
 * defence tower. It has no range field, and its Init sets only isTrue, readParams and paramsName.
 */
using BT;

namespace BT {
    public class ConAttackByTower : ConditionNode {
        public bool readParams = false;

        public string tips = "是否受到敌方防御塔攻击?";
        public string paramsName = string.Empty;

        public void ConAttackByTowerInit(bool isTrue, bool readParams, string paramsName) {
            this.isTrue = isTrue;

            this.readParams = readParams;
            this.paramsName = paramsName;
        }

        protected override bool condition(AIControl agent) {
            return true;
        }
    }
}
