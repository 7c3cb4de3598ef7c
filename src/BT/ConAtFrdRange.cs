/*
 * Behaviour-tree condition node whose tips text asks whether the current position lies within the
 * summoner's angle-offset position. It is configured by two offset values, which ConAtFrdRangeInit
 * sets along with isTrue, readParams and paramsName, unchanged and unchecked.
 */
using BT;
using UnityEngine;

namespace BT {
    public class ConAtFrdRange : ConditionNode {

        public bool readParams = false;
        public float offestRange;      //偏移角度
        public float offestDistance;//偏移距离

        public string tips = "当前位置是否在召唤者便宜角度偏移位置内?";
        public string paramsName = string.Empty;

        //是否处于队友的偏移点
        public void ConAtFrdRangeInit(bool isTrue, bool readParams, string paramsName, float offestRange, float offestDistance) {
            this.isTrue = isTrue;
            this.offestRange = offestRange;
            this.offestDistance = offestDistance;

            this.readParams = readParams;
            this.paramsName = paramsName;
        }

        protected override bool condition(AIControl agent) {
            return true;
        }
    }
}
