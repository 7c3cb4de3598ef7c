/*
 * Behaviour-tree condition node whose tips text asks whether a capture point lies within the alert
 * range. Its Init sets only isTrue, readParams and paramsName, storing each argument unchanged.
 */
using BT;
using UnityEngine;

namespace BT {
    public class ConVFieldHaveCapture : ConditionNode {

        public bool readParams = false;

        public string tips = "警戒范围内是否有占领点?";
        public string paramsName = string.Empty;

        public void ConVFieldHaveCaptureInit(bool isTrue, bool readParams, string paramsName) {
            this.isTrue = isTrue;

            this.readParams = readParams;
            this.paramsName = paramsName;
        }

        protected override bool condition(AIControl agent) {
            return true;
        }
    }
}
