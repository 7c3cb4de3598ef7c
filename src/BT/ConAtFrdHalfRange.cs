/*
 * Behaviour-tree condition node whose tips text asks whether the current position lies outside the
 * maximum range of the summoner's offset point, with halfRange holding that range.
 */
using BT;
using UnityEngine;

namespace BT {
    public class ConAtFrdHalfRange : ConditionNode {

        public bool readParams = false;
        public float halfRange;

        public string tips = "当前位置是否在召唤者偏移位置的最大范围之外?";
        public string paramsName = string.Empty;

        //是否处于队友的最大偏移点
        public void ConAtFrdHalfRangeInit(bool isTrue, bool readParams, string paramsName, float halfRange) {
            // Each argument is stored as given, so passing null for paramsName replaces the
            // string.Empty default with null.
            this.isTrue = isTrue;
            this.halfRange = halfRange;

            this.readParams = readParams;
            this.paramsName = paramsName;
        }

        protected override bool condition(AIControl agent) {
            return true;
        }
    }
}
