/*
 * Random gate. Each update draws a float between randomMin and randomMax and succeeds if the draw
 * is below random.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Robot
{
    [TaskCategory("Robot")]
    public class IsRandom : EntityConditional
    {
        public SharedFloat random = 30;
        public SharedFloat randomMin = 0;
        public SharedFloat randomMax = 100;

        public override void OnAwake()
        {
        }

        public override void OnStart()
        {
        }

        public override TaskStatus OnUpdate()
        {
            // With the defaults of 0 to 100 and a threshold of 30, about 30% of updates succeed. A
            // threshold at or below randomMin never succeeds.
            float a = Random.Range(randomMin.Value, randomMax.Value);
            if (a < random.Value)
            {
                return TaskStatus.Success;
            }
            return TaskStatus.Failure;
        }
    }
}
