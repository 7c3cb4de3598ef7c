/*
 * Holds one action event's settings and writes or reads them as a fixed binary record of an int, a
 * bool, two floats and an int-coded enum.
 */
using System.IO;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// 动作
    /// </summary>
    public class SkillEventAction : BaseSkillEvent
    {
        public int action = 0;
        public bool isSpeed = false;
        public float speedRate = 1.0f;
        public float speedTime = 1.0f;
        public SKILL_ACTION_DIR_TYPE dirType = SKILL_ACTION_DIR_TYPE.默认;

        /// <summary>
        /// The write order here must match DeserializeType field for field; BinaryReader has no
        /// markers, so a swap shifts every later value.
        /// </summary>
        protected override void SerializeType(BinaryWriter bw)
        {
            bw.Write(action);
            bw.Write(isSpeed);
            bw.Write(speedRate);
            bw.Write(speedTime);
            bw.Write((int)dirType);
        }
        protected override void DeserializeType(BinaryReader br)
        {
            action = br.ReadInt32();
            isSpeed = br.ReadBoolean();
            speedRate = br.ReadSingle();
            speedTime = br.ReadSingle();
            dirType = (SKILL_ACTION_DIR_TYPE)br.ReadInt32();
        }
    }
}
