/*
 * A leaf that overwrites the AI step in the entity's AIMemory with the value given at Init.
 * Behavior trees such as AI_Sweep_Monster use it to move between their step-guarded branches.
 */
using UnityEngine;
namespace AI
{
    public class Action_AIStep : BTNode<EntityBase>
    {
        public AIMemory.AIStep m_aiStep;
        public override void Init(object[] list)
        {
            this.m_aiStep = (AIMemory.AIStep)list[0];
        }
        /// <summary>
        /// Always succeeds, and logs the old and new step on every run, even when both are the
        /// same.
        /// </summary>
        public override bool Run(EntityBase obj)
        {
            AIMemory aIMemory = obj.GetAIMemory();
            Debug.LogFormat("AI >>> Action_AIStep: set aiStep {0} to {1} ", new object[]
            {
                aIMemory.aiStep,
                this.m_aiStep
            });
            aIMemory.aiStep = this.m_aiStep;
            return true;
        }
    }
}
