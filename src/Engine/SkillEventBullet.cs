using System.IO;

namespace Engine
{
    /// <summary>
    /// 子弹: flies from the fire point along the skill direction at speed until it hits or has
    /// covered range.
    /// </summary>
    public class SkillEventBullet : BaseSkillEvent
    {
        public float range = 10.0f;
        public float speed = 20.0f;

        protected override void SerializeType(BinaryWriter bw)
        {
            bw.Write(range);
            bw.Write(speed);
        }
        protected override void DeserializeType(BinaryReader br)
        {
            range = br.ReadSingle();
            speed = br.ReadSingle();
        }
    }
}
