/*
 * Stops the entity's movement on every run and always succeeds.
 */
namespace AI
{
    public class Action_MoveStop : BTNode<EntityBase>
    {
        public override void Init(object[] list)
        {
        }
        public override bool Run(EntityBase obj)
        {
            obj.MoveStop(true);
            return true;
        }
    }
}
