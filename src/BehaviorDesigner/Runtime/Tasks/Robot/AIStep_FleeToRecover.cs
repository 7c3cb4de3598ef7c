//
// AIStep_FleeToRecover.cs
// 逃跑找回复位置
//

using UnityEngine;
using System.Collections.Generic;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    /// <summary>
    /// Walks the entity to a recover point in the current scene and clears mem.aiStep on arrival.
    /// If that point has nothing collectable beside it, the task hands over to the FleeToBase step
    /// instead.
    /// </summary>
    [TaskCategory("Robot")]
    public class AIStep_FleeToRecover : EntityAction
    {
        /// <summary>
        /// Holds the chosen recover point, where null means none has been chosen yet. Each exit
        /// clears it, so the next run picks a point again.
        /// </summary>
        Vector3? m_targetPos = null;

        public override TaskStatus OnUpdate()
        {
            if (m_targetPos == null)
            {
                // The point is picked once per run: the recover position of the current scene that
                // is closest to the entity.
                List<Vector3> tPosList = DataEntry.sceneModel.GetRecovers(SceneController.Instance.CurrentScene.Id());
                m_targetPos = UtilsExtends.GetClosestPos(entity.position, ref tPosList);

                var target = mem.GetClosestCollect(1000f, 1.0f); 
                // The point is kept only if GetClosestCollect returns something within 1.0 of it
                // on XZ. Otherwise the step switches to FleeToBase and movement stops.
                if (target == null || UtilsExtends.DistanceOnXZ(target.position, (Vector3)m_targetPos) > 1.0f)
                {
                    mem.aiStep = AIMemory.AIStep.FleeToBase;
                    m_targetPos = null;
                    entity.MoveStop(true);

                    return TaskStatus.Success;
                }
            }

            mem.veryPos = (Vector3)m_targetPos;

            var dis = UtilsExtends.DistanceOnXZ(entity.position, (Vector3)m_targetPos);
            // Being within 0.5 on XZ counts as arrival. The step then ends with AIStep.None.
            if (dis <= 0.5f)
            {
                mem.aiStep = AIMemory.AIStep.None;
                m_targetPos = null;
                entity.MoveStop(true);
                return TaskStatus.Success;
            }

            entity.MoveTo((Vector3)m_targetPos);

            return TaskStatus.Success;
        }
    }
}
