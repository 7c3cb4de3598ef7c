/*
 * Holds the settings for a scene-wide effect: a type, a color, a duration, the float A, in, mid
 * and out times, freq, pow and a screen center. They are written as one binary record, with the
 * color and center going through SkillUtils, and read back in the same order.
 */
using System.IO;
using UnityEngine;

namespace Engine
{
    ///注 时间全部为帧数
    /// <summary>
    /// 场景效果
    /// 1全屏闪烁
    ///  颜色
    ///  持续时间
    ///  过渡时间
    ///2 震动
    ///  持续时间
    ///  振幅
    ///  频率
    ///3 缩放中心 center.xy屏幕坐标中心范围【0.1】
    ///  持续时间
    ///  振幅
    ///  频率
    /// </summary>
    internal class SkillEventWorldFx : BaseSkillEvent
    {
        public SKILL_WORLD_TYPE worldType = SKILL_WORLD_TYPE.场景闪烁IN;
        public Color color;
        public float duration;
        public float A;
        public float inTime;
        public float midTime;
        public float outTime;

        public float freq;
        public float pow;
        public Vector2 center;


        /// <summary>
        /// Every field is written whatever worldType is, so the record has the same layout for all
        /// types and the reader needs no branching.
        /// </summary>
        protected override void SerializeType(BinaryWriter bw)
        {
            bw.Write((int)worldType);
            SkillUtils.WriteColor(color, bw);
            bw.Write(duration);
            bw.Write(A);
            bw.Write(inTime);
            bw.Write(midTime);
            bw.Write(outTime);
            bw.Write(freq);
            bw.Write(pow);
            SkillUtils.WriteVector2(center, bw);
        }
        protected override void DeserializeType(BinaryReader br)
        {
            worldType = (SKILL_WORLD_TYPE)br.ReadInt32();
            SkillUtils.ReadColor(ref color, br);
            duration = br.ReadSingle();
            A = br.ReadSingle();
            inTime = br.ReadSingle();
            midTime = br.ReadSingle();
            outTime = br.ReadSingle();
            freq = br.ReadSingle();
            pow = br.ReadSingle();
            SkillUtils.ReadVector2(ref center, br);
        }
    }
}
