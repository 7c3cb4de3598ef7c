/*
 * Holds a turn event's mode and angle, written as an int-coded enum followed by a float, and read
 * back in that order.
 */
using System.IO;
using UnityEngine;

namespace Engine
{
    public class SkillEventTurn : BaseSkillEvent
    {
        public SKILL_TURN_TYPE turnType = SKILL_TURN_TYPE.角速度转向;
        public float angle = 0.0f;

        protected override void SerializeType(BinaryWriter bw)
        {
            bw.Write((int)turnType);
            bw.Write(angle);
        }
        protected override void DeserializeType(BinaryReader br)
        {
            turnType = (SKILL_TURN_TYPE)br.ReadInt32();
            angle = br.ReadSingle();
        }
    }
}
