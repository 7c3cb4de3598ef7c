/*
 * Flee behavior for the 5v5 mode, keeping its progress in AIMemory across ticks. On the first call
 * it decides once whether to flee at all. Next it picks a flee type and destination. It then moves
 * there, and after arriving waits up to 20 s, occasionally sidestepping around its target, before
 * setting jjcForceAttack. False is returned whenever the entity should stop fleeing or is only
 * waiting.
 */
using System;
using UnityEngine;
namespace AI
{
    public class Action_JJC5V5Flee : BTNode<EntityBase>
    {
        private Vector3 m_targetPos;
        private int m_FleeType;
        private float QuaY_HitedMove;
        private float QuaW_HitedMove;
        private float m_hitedMoveAngle = 90f;
        /// <summary>
        /// Static tables shared by every instance. Only index 0 of camp1Pos and camp2Pos is read
        /// here, while towerPos supplies the random tower destination.
        /// </summary>
        public static Vector3[] camp1Pos = new Vector3[]
        {
            new Vector3(-18.8f, 0f, -18.8f),
            new Vector3(0f, 0f, 0f),
            new Vector3(-25.73f, 0f, 1.97f),
            new Vector3(25.73f, 0f, -1.97f),
            new Vector3(-18.8f, 0f, -18.8f)
        };
        public static Vector3[] camp2Pos = new Vector3[]
        {
            new Vector3(18.8f, 0f, 18.8f),
            new Vector3(0f, 0f, 0f),
            new Vector3(-25.73f, 0f, 1.97f),
            new Vector3(25.73f, 0f, -1.97f),
            new Vector3(18.8f, 0f, 18.8f)
        };
        public static Vector3[] recoverPos = new Vector3[]
        {
            new Vector3(18.8f, 0f, 18.8f)
        };
        public static Vector3[] towerPos = new Vector3[]
        {
            new Vector3(0f, 0f, 0f),
            new Vector3(-25.73f, 0f, 1.97f),
            new Vector3(25.73f, 0f, -1.97f)
        };
        public override void Init(object[] list)
        {
            // Each Init overwrites the static recoverPos with the current scene's recover points,
            // so the last node initialised sets the value for every instance.
            Action_JJC5V5Flee.recoverPos = DataEntry.sceneModel.GetRecovers(SceneController.Instance.CurrentScene.Id()).ToArray();
            if (list != null && list.Length > 0)
            {
                this.m_FleeType = (int)list[0];
            }
            // The angle is multiplied by pi and divided by 360, which halves it in radians. That
            // gives the y and w parts of a unit quaternion rotating by m_hitedMoveAngle about the
            // Y axis. With 90, both parts are sin 45° = cos 45° ≈ 0.7071.
            this.QuaY_HitedMove = (float)Math.Sin((double)this.m_hitedMoveAngle * 3.1415926535897931 / 360.0);
            this.QuaW_HitedMove = (float)Math.Cos((double)this.m_hitedMoveAngle * 3.1415926535897931 / 360.0);
        }
        public override bool Run(EntityBase obj)
        {
            AIMemory aIMemory = obj.GetAIMemory();
            // Once the memory records that this entity will not flee, every later call sets
            // jjcForceAttack and fails.
            if (aIMemory.jjcHasFlee)
            {
                aIMemory.jjcForceAttack = true;
                return false;
            }
            if (!aIMemory.jjcWillFlee)
            {
                aIMemory.jjcWillFlee = true;
                // Random.Range(0, 10) yields 0 to 9, so the values 0, 1 and 2 (3 chances in 10)
                // skip fleeing. The roll happens only while jjcWillFlee is false.
                int num = UnityEngine.Random.Range(0, 10);
                if (num <= 2)
                {
                    aIMemory.jjcHasFlee = true;
                    return false;
                }
                aIMemory.jjcHasFlee = false;
            }
            float time = Time.time;
            int camp = obj.camp;
            // The first flee tick chooses the type. m_FleeType 0 draws 1 to 3, because Range(1, 4)
            // excludes 4. Type 1 goes to the own camp's first point (camp 0 or any other), type 2
            // to a random tower, and type 3 to the nearest recover point. A type outside 1 to 3 is
            // still stored but leaves jjcFleePos unchanged. In every case this tick falls through
            // to MoveTo.
            if (aIMemory.jjcFleeType == 0)
            {
                int num;
                if (this.m_FleeType == 0)
                {
                    num = UnityEngine.Random.Range(1, 4);
                }
                else
                {
                    num = this.m_FleeType;
                }
                switch (num)
                {
                    case 1:
                        if (camp == 0)
                        {
                            aIMemory.jjcFleePos = Action_JJC5V5Flee.camp1Pos[0];
                        }
                        else
                        {
                            aIMemory.jjcFleePos = Action_JJC5V5Flee.camp2Pos[0];
                        }
                        break;
                    case 2:
                        aIMemory.jjcFleePos = Action_JJC5V5Flee.towerPos[UnityEngine.Random.Range(0, Action_JJC5V5Flee.towerPos.Length)];
                        break;
                    case 3:
                        aIMemory.jjcFleePos = this.GetNearlyPos(obj.position, ref Action_JJC5V5Flee.recoverPos);
                        break;
                }
                aIMemory.jjcFleeType = num;
            }
            else
            {
                // Before arrival, being within 0.5 units on XZ stops the entity, marks the flee
                // finished and sets the end time 20 s ahead. Farther away, execution falls through
                // to MoveTo and returns true.
                float num2 = UtilsExtends.DistanceOnXZ(obj.position, aIMemory.jjcFleePos);
                if (!aIMemory.jjcFleeFinished)
                {
                    if ((double)num2 <= 0.5)
                    {
                        obj.MoveStop(true);
                        aIMemory.jjcFleeFinished = true;
                        aIMemory.jjcFleeEndTime = time + 20f;
                        return true;
                    }
                }
                else if (aIMemory.jjcFleeFinished)
                {
                    // After the 20 s wait the entity is pushed back to attacking. Every path
                    // through the waiting phase returns false.
                    if (time > aIMemory.jjcFleeEndTime)
                    {
                        aIMemory.jjcForceAttack = true;
                        return false;
                    }
                    aIMemory.lastHitedTime = 0f;
                    // Range(1, 10000) yields 1 to 9999, and only values up to 100 continue,
                    // roughly 1 chance in 100 per tick. lastHitedTime is cleared on every waiting
                    // tick before that roll.
                    int num3 = UnityEngine.Random.Range(1, 10000);
                    int num4 = 100;
                    if (num3 > num4)
                    {
                        return false;
                    }
                    EntityBase curTarget = aIMemory.GetCurTarget(0f);
                    if (curTarget == null)
                    {
                        return false;
                    }
                    Vector3 vector = curTarget.position - obj.position;
                    vector.y = 0f;
                    // If the target shares the entity's XZ position, a short backward vector
                    // replaces the zero vector so that the rotation still gives a distinct point.
                    if (vector == Vector3.zero)
                    {
                        vector = Vector3.back * 0.2f;
                    }
                    Quaternion quaternion = default(Quaternion);
                    if (UnityEngine.Random.Range(1, 10) <= 5)
                    {
                        quaternion.Set(0f, this.QuaY_HitedMove, 0f, this.QuaW_HitedMove);
                    }
                    else
                    {
                        quaternion.Set(0f, -1f * this.QuaY_HitedMove, 0f, this.QuaW_HitedMove);
                    }
                    // Rotating the flat vector to the target by 90 degrees either way and halving
                    // it gives a point beside the entity. With the target 4 units away, the
                    // destination is 2 units off to one side, perpendicular to the line to the
                    // target. IsPosAvailable writes the checked point back into vector2 through
                    // out, and the move happens only when it returns true.
                    Vector3 b = quaternion * vector / 2f;
                    Vector3 vector2 = b + obj.position;
                    if (UtilsExtends.IsPosAvailable(vector2, out vector2, obj.navMeshAreaMask))
                    {
                        obj.MoveTo(vector2);
                    }
                    return false;
                }
            }
            obj.MoveTo(aIMemory.jjcFleePos);
            return true;
        }
        /// <summary>
        /// Nearest point on the XZ plane. Ties keep the earlier entry because the comparison is
        /// strict, and an empty array returns Vector3.zero.
        /// </summary>
        public Vector3 GetNearlyPos(Vector3 pos, ref Vector3[] list)
        {
            float num = 3.40282347E+38f;
            Vector3 result = Vector3.zero;
            for (int i = 0; i < list.Length; i++)
            {
                float num2 = UtilsExtends.DistanceOnXZ(pos, list[i]);
                if (num2 < num)
                {
                    num = num2;
                    result = list[i];
                }
            }
            return result;
        }
    }
}
