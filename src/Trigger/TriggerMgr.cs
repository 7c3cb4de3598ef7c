/*
 * AddTrigger turns a config row into a condition node and a TriggerAction and appends the pair to
 * the live list. HandleEvent matches events against conditions by kind and Check, while OnUpdate
 * lets timed conditions fire and counts down delayed actions. Fire drops a spent condition, then
 * either runs the action at once or queues a copy with its own countdown, so a repeating timer can
 * have several pending runs.
 */
using System.Collections.Generic;

namespace Trigger
{
    /// <summary>
    /// A scene's triggers: each pairs a condition with an action. Scene events (HandleEvent) and
    /// time (OnUpdate) fire conditions; a fired trigger runs its action, after its
    /// delay if it has one.
    /// </summary>
    public class TriggerMgr
    {
        private class TriggerItem
        {
            public TriggerNode condition;
            public TriggerNode action;
            public int order;
            public float delay;
            public TriggerEventContext context;
        }

        private SceneBase m_kScene;
        private List<TriggerItem> m_listTrigger = new List<TriggerItem>();
        /// <summary>
        /// Pending runs: copies holding only the action, the time left and the event context that
        /// fired them.
        /// </summary>
        private List<TriggerItem> m_listDelayed = new List<TriggerItem>();

        /// <summary>
        /// Order of the object, or id of the group, whose death wins the scene (-1: none); the
        /// victory camera follows the last one to die.
        /// </summary>
        public int theEndOrder = -1;
        public int theEndGroup = -1;

        public TriggerMgr(SceneBase scene)
        {
            m_kScene = scene;
        }

        /// <summary>
        /// Adds the scene's triggers that its config marks to start with the scene.
        /// </summary>
        public void Init()
        {
            Dictionary<int, TriggerVo> dicVo = DataEntry.triggerModel.GetConfig(m_kScene.Id());
            if (dicVo == null)
            {
                return;
            }
            foreach (TriggerVo vo in dicVo.Values)
            {
                if (vo.init == 1)
                {
                    // Init adds nothing itself; each start trigger goes back through the scene's
                    // AddTrigger with its order.
                    m_kScene.AddTrigger(vo.order);
                }
            }
        }

        public void AddTrigger(int condition, object[] conditionParams, int action, object[] actionParams, float delay, int order)
        {
            // Only the Timer event gets a Condition_Timer; every other kind uses the base node,
            // which matches event values against its parameters.
            TriggerNode kCondition = condition == (int)TriggerEvent.Timer ? new Condition_Timer() : new TriggerNode();
            kCondition.m_id = condition;
            kCondition.Init(conditionParams);
            TriggerAction kAction = new TriggerAction();
            kAction.m_id = action;
            kAction.Init(actionParams);

            // A victory action records what ends the scene: ObjDead with parameters {12} sets
            // theEndOrder to 12, GroupDead with {3} sets theEndGroup to 3, and other conditions
            // set neither.
            if (action == (int)TriggerActionType.VictorEff && conditionParams != null && conditionParams.Length > 0)
            {
                if (condition == (int)TriggerEvent.ObjDead)
                {
                    theEndOrder = System.Convert.ToInt32(conditionParams[0]);
                }
                else if (condition == (int)TriggerEvent.GroupDead)
                {
                    theEndGroup = System.Convert.ToInt32(conditionParams[0]);
                }
            }
            AddTrigger(kCondition, kAction, order, delay);
        }

        public void AddTrigger(TriggerNode condition, TriggerNode action, int order)
        {
            AddTrigger(condition, action, order, 0f);
        }

        private void AddTrigger(TriggerNode condition, TriggerNode action, int order, float delay)
        {
            TriggerItem item = new TriggerItem();
            item.condition = condition;
            item.action = action;
            item.order = order;
            item.delay = delay;
            m_listTrigger.Add(item);
        }

        public void HandleEvent(TriggerEventContext context)
        {
            // Actions may add triggers, so the list is walked on a copy.
            foreach (TriggerItem item in m_listTrigger.ToArray())
            {
                if (item.condition.m_id == (int)context.triggerEvent && item.condition.Check(context))
                {
                    Fire(item, context);
                }
            }
        }

        public void OnUpdate(float dt)
        {
            foreach (TriggerItem item in m_listTrigger.ToArray())
            {
                if (item.condition.OnUpdate(dt))
                {
                    // Timed firings pass no context, so a SpawnGroup action fired this way spawns
                    // at Vector3.zero.
                    Fire(item, null);
                }
            }
            foreach (TriggerItem item in m_listDelayed.ToArray())
            {
                // A copy queued by the timer loop above is already in this array and loses dt in
                // the same update: delay 1 with dt 0.5 runs on the next update.
                item.delay -= dt;
                if (item.delay <= 0f)
                {
                    m_listDelayed.Remove(item);
                    RunAction(item, item.context);
                }
            }
        }

        private void Fire(TriggerItem item, TriggerEventContext context)
        {
            // Removal comes before the action runs; base conditions are always over after one
            // firing, a Condition_Timer only once its count reaches zero.
            if (item.condition.IsOver)
            {
                m_listTrigger.Remove(item);
            }
            if (item.delay > 0f)
            {
                TriggerItem pending = new TriggerItem();
                pending.action = item.action;
                pending.delay = item.delay;
                // The context is held by reference, so the action reads whatever values it holds
                // when the delay ends.
                pending.context = context;
                m_listDelayed.Add(pending);
                return;
            }
            RunAction(item, context);
        }

        private void RunAction(TriggerItem item, TriggerEventContext context)
        {
            // Actions given as a plain TriggerNode through the public overload do nothing here.
            TriggerAction kAction = item.action as TriggerAction;
            if (kAction != null)
            {
                kAction.Run(m_kScene, context);
            }
        }
    }
}
