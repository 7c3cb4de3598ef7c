/*
 * Holds the extra settings a summon skill event carries for each summon type. The base class does
 * nothing, while the bomb and trap variants keep integer values, edit them through EditorTools
 * fields bound to the owning BaseSkillEvent, and write or read them as 32-bit integers. Each
 * variant reads its fields in the same order it writes them.
 */
using UnityEngine;
using System.IO;

namespace Engine
{
    /// <summary>
    /// 召唤技能特殊效果
    /// </summary>
    public class BaseSkillEventSummon
    {
        public BaseSkillEventSummon () {
        }

        public virtual void DrawSummonTypeUI (BaseSkillEvent bse)
        {

        }

        /// <summary>
        /// Writes nothing in the base class, so a summon with no special type adds no bytes to the
        /// stream.
        /// </summary>
        public virtual void SerializeType (BinaryWriter bw)
        {
        }

        public virtual void DeserializeType (BinaryReader br)
        {
        }
    }

    /// <summary>
    /// 召唤技能炸弹特殊逻辑
    /// </summary>
    public class SkillEventSummonForBomb : BaseSkillEventSummon
    {
        private int damage = 0;

        public SkillEventSummonForBomb () {
        }

        public override void DrawSummonTypeUI (BaseSkillEvent bse)
        {
            damage = EditorTools.IntField(bse, "伤害", damage);
        }

        public override void SerializeType (BinaryWriter bw)
        {
            bw.Write(damage);
        }

        public override void DeserializeType (BinaryReader br)
        {
            damage = br.ReadInt32();
        }
    }
    
    /// <summary>
    /// 召唤技能陷阱特殊逻辑
    /// </summary>
    public class SkillEventSummonForTrap : BaseSkillEventSummon
    {
        private int damage = 0;
        private int size = 0;

        public SkillEventSummonForTrap () {
        }

        public override void DrawSummonTypeUI (BaseSkillEvent bse)
        {
            damage = EditorTools.IntField(bse, "伤害", damage);
            size = EditorTools.IntField(bse, "尺寸", size);
        }

        public override void SerializeType (BinaryWriter bw)
        {
            // Damage comes before size here, and DeserializeType reads them in that order;
            // reordering one side alone would swap the two values on load.
            bw.Write(damage);
            bw.Write(size);
        }

        public override void DeserializeType (BinaryReader br)
        {
            damage = br.ReadInt32();
            size = br.ReadInt32();
        }
    }
}
