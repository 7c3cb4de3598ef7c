/*
 * Behaviour-tree condition node whose tips text asks whether a given position has ever been
 * reached. ConIsArriveInit takes that position as three separate floats and writes them to posX,
 * posY and posZ along with isTrue, readParams and paramsName.
 */
using BT;
using UnityEngine;

namespace BT {
    public class ConIsArrive : ConditionNode {

        public bool readParams = false;
        public Vector3 pos;
        public float posX;
        public float posY;
        public float posZ;

        public string tips = "是否到达过某个位置?";
        public string paramsName = string.Empty;

        //是否到达过某个位置
        public void ConIsArriveInit(bool isTrue, bool readParams, string paramsName, float posX, float posY, float posZ){
            this.isTrue = isTrue;

            this.readParams = readParams;
            this.paramsName = paramsName;

            this.posX = posX;
            this.posY = posY;
            this.posZ = posZ;
        }

        protected override bool condition(AIControl agent) {
            return true;
        }
    }
}
