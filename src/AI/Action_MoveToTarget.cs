/*
 * Moves toward the current target until it is inside the current skill range. Shortly after being
 * hit, it sometimes veers off to one side instead.
 */
using System;
using UnityEngine;
namespace AI
{
    public class Action_MoveToTarget : BTNode<EntityBase>
    {
        public override void Init(object[] list)
        {
        }
        public override bool Run(EntityBase obj)
        {
            AIMemory aIMemory = obj.GetAIMemory();
            EntityBase curTarget = aIMemory.GetCurTarget(0f);
            if (curTarget == null)
            {
                return true;
            }
            // The hit window is 0.75 s, and it is consumed on first use because lastHitedTime is
            // reset to 0. A hit at 10.0 is handled at 10.5, but at 10.6 the test fails. The reset
            // happens even when no sidestep follows.
            if (Time.time <= aIMemory.lastHitedTime + 0.75f)
            {
                aIMemory.lastHitedTime = 0f;
                Vector3 vector = curTarget.position - obj.position;
                Quaternion quaternion;
                int num = UnityEngine.Random.Range(1, 10000);
                // Range(1, 10000) gives 1 to 9999. Values up to 2000 (about 20%) sidestep, split
                // evenly between the two directions. The quaternion rotates the vector to the
                // target by about 35 degrees about Y, since 2·asin(0.3) ≈ 35°, keeping its length.
                if (num <= 2000)
                {
                    if (num <= 1000)
                    {
                        quaternion = new Quaternion(0f, 0.3f, 0f, 0.953f);
                    }
                    else
                    {
                        quaternion = new Quaternion(0f, -0.3f, 0f, 0.953f);
                    }
                    Vector3 vector2 = quaternion * vector;
                    obj.MoveTo(vector2 + obj.position);
                    return true;
                }
            }
            // This check uses the full 3D distance, unlike the XZ distances used by the other
            // movement leaves. Within curSkillRange no move is issued.
            float num2 = Vector3.Distance(obj.position, curTarget.position);
            if (num2 > aIMemory.curSkillRange)
            {
                obj.MoveTo(curTarget.position);
            }
            return true;
        }
    }
}
