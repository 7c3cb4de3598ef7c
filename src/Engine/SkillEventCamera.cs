/*
 * Holds one camera event's settings: a type, target position and direction vectors, a target
 * value, a duration and three further floats. It writes them as a fixed binary record and reads
 * them back in the same order, with the vectors going through SkillUtils.
 */
using System.IO;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// 镜头位置偏移
    /// 偏移目标位置向量
    /// 持续时间
    ///////////////////////////////////
    /// 镜头角度偏移
    /// 偏移角度目标角度向量
    /// 持续时间
    ///////////////////////////////////
    /// 镜头焦距调整
    /// 目标镜头距角色距离
    /// 持续时间
    ///////////////////////////////////
    /// </summary>
    public class SkillEventCamera : BaseSkillEvent
    {
        public SKILL_CAMERA_TYPE cameraType = SKILL_CAMERA_TYPE.焦点偏移;
        public Vector3 targetPos = Vector3.zero;
        public Vector3 targetDir = Vector3.zero;
        public float targetVal = 0.0f;
        public float duration = 0.0f;
        public float A = 1.0f;
        public float T = 0.15f;
        public float PSI = 0f;

        /// <summary>
        /// The enum is stored as its int value; the cast back on read accepts any int, so an
        /// unknown number loads without error.
        /// </summary>
        protected override void SerializeType(BinaryWriter bw)
        {
            bw.Write((int)cameraType);
            SkillUtils.WriteVector3(targetPos, bw);
            SkillUtils.WriteVector3(targetDir, bw);
            bw.Write(targetVal);
            bw.Write(duration);
            bw.Write(A);
            bw.Write(T);
            bw.Write(PSI);
        }
        protected override void DeserializeType(BinaryReader br)
        {
            cameraType = (SKILL_CAMERA_TYPE)br.ReadInt32();
            SkillUtils.ReadVector3(ref targetPos, br);
            SkillUtils.ReadVector3(ref targetDir, br);
            targetVal = br.ReadSingle();
            duration = br.ReadSingle();
            A = br.ReadSingle();
            T = br.ReadSingle();
            PSI = br.ReadSingle();
        }
    }
}
