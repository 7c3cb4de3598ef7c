namespace AI
{
    /// <summary>
    /// 5v5 arena robot: every 0.5 s it refreshes its view and takes the nearest enemy; with a target it closes in
    /// (sidestepping when hit, aiming) and cycles its skills as the arena leaf does, without one it wanders.
    /// </summary>
    public class AI_Robot5V5 : AIBase
    {
        protected override BTNode<EntityBase> BT()
        {
            return Parallel(
                Sequence(
                    Leaf<Condition_Timer>(0.5f, false),
                    Leaf<Action_UpdateView>(360, 15f, 2, false, 0, 1f),
                    Leaf<Action_ChooseTarget>(2, 1, 1, 1)),
                Selector(
                    Sequence(
                        Leaf<Condition_HasTarget>(),
                        Leaf<Action_SimpleMove>(0f, 0f, 120.0, true, 90.0, 1.5f, 0.5f)),
                    Leaf<Action_Wander>(3f, 2f)),
                Sequence(
                    Leaf<Condition_HasTarget>(),
                    Leaf<Action_UseSkill_JJC>(4f, 6f)));
        }
    }
}
