/*
 * Behaviour-tree condition node that decides by chance whether to fire a random event. Each call
 * to condition draws a new float between randomMin and randomMax and passes only when that draw is
 * strictly greater than randomValue.
 */
using BT;
using UnityEngine;

namespace BT {
    //判断是否能触发随机事件
    public class ConTriggerRandom : ConditionNode {

        public bool readParams = false;

        public float randomValue;
        public float randomMin;
        public float randomMax;

        public string tips = "是否要触发随机事件?";
        public string paramsName = string.Empty;

        public void ConTriggerRandomInit(bool isTrue,bool readParams,string paramsName,float randomValue,float randomMin, float randomMax) {
            this.isTrue = isTrue;

            this.readParams = readParams;
            this.paramsName = paramsName;

            this.randomValue = randomValue;
            this.randomMin = randomMin;
            this.randomMax = randomMax;
        }

        protected override bool condition(AIControl agent) {
            // Example: with min 0, max 100 and value 30, about 70% of calls pass. A randomValue at
            // or above randomMax never passes, and one below randomMin always passes.
            float value = Random.RandomRange(randomMin, randomMax);
            if (value > randomValue) {
                return true;
            }

            return false;
        }
    }
}
