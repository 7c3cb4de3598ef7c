/*
 * Moves the entity toward its birth position on every run and always succeeds.
 */
namespace AI
{
    public class Action_JJC5V5SmallMove : BTNode<EntityBase>
    {
        public override void Init(object[] list)
        {
        }
        public override bool Run(EntityBase obj)
        {
            obj.MoveTo(obj.BornPos);
            return true;
        }
    }
}
