/*
 * Stores a summon event's placement, object ids, radius, lifetime, attribute rate and summon kind,
 * then appends a kind-specific payload handled by sumTypeClass. On read, the kind is read first
 * and used to pick which class reads the rest.
 */
using System.IO;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// 召唤系统
    /// </summary>
    public class SkillEventSummon : BaseSkillEvent
    {
        public SKILL_SUMMON_POS_TYPE posType = SKILL_SUMMON_POS_TYPE.自己位置;
        public int objType = 0;
        public int objId = 0;
        public SKILL_SUMMON_TYPE sumType = SKILL_SUMMON_TYPE.炸弹;
        public float lifeTime = 5.0f;
        public float attrRate = 1.0f;

        public float radius;

        public BaseSkillEventSummon sumTypeClass = new SkillEventSummonForBomb();
        /// <summary>
        /// Tracks which kind sumTypeClass was built for; it starts as the bomb kind to match the
        /// initial SkillEventSummonForBomb.
        /// </summary>
        private SKILL_SUMMON_TYPE tmpSEST = SKILL_SUMMON_TYPE.炸弹;
        //0位置 5几秒消失 1.0属性加成
        private void ReConfirmSummonType()
        {
            // Rebuilds sumTypeClass only when the kind has changed; a kind with no case here
            // updates tmpSEST but keeps the previous object.
            if (tmpSEST != sumType)
            {
                tmpSEST = sumType;
                switch (sumType)
                {
                    case SKILL_SUMMON_TYPE.炸弹: sumTypeClass = new SkillEventSummonForBomb(); break;
                    case SKILL_SUMMON_TYPE.陷阱: sumTypeClass = new SkillEventSummonForTrap(); break;
                }
            }
        }

        protected override void SerializeType(BinaryWriter bw)
        {
            bw.Write((int)posType);
            bw.Write(objType);
            bw.Write(objId);
            bw.Write(radius);
            bw.Write(lifeTime);
            bw.Write(attrRate);
            bw.Write((int)sumType);

            sumTypeClass.SerializeType(bw);
        }
        protected override void DeserializeType(BinaryReader br)
        {
            posType = (SKILL_SUMMON_POS_TYPE)br.ReadInt32();
            objType = br.ReadInt32();
            objId = br.ReadInt32();
            radius = br.ReadSingle();
            lifeTime = br.ReadSingle();
            attrRate = br.ReadSingle();
            sumType = (SKILL_SUMMON_TYPE)br.ReadInt32();
            // Must run before sumTypeClass.DeserializeType, so the payload is read by the class
            // that matches the kind just loaded.
            ReConfirmSummonType();

            sumTypeClass.DeserializeType(br);
        }
    }
}
