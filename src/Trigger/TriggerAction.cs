using System;
using UnityEngine;

namespace Trigger
{
    /// <summary>
    /// What a trigger does, by the action id of its config row.
    /// </summary>
    public enum TriggerActionType
    {
        AddTrigger = 1,
        AddObjByIndex,
        AddObjByGroup,
        RemoveObjByGroup,
        SpawnGroup,
        UpdateCounter,
        TimeScale,
        VictorEff
    }

    /// <summary>
    /// The action half of a trigger: m_id is a TriggerActionType, run on the scene with the
    /// parameters of its config row (and the event's "pos" where one is needed).
    /// </summary>
    public class TriggerAction : TriggerNode
    {
        public void Run(SceneBase scene, TriggerEventContext context)
        {
            switch ((TriggerActionType)m_id)
            {
                case TriggerActionType.AddTrigger:
                    scene.AddTrigger(GetInt(0));
                    break;
                case TriggerActionType.AddObjByIndex:
                    scene.AddObjByIndex(GetInt(0));
                    break;
                case TriggerActionType.AddObjByGroup:
                    scene.AddObjByGroup(GetInt(0));
                    break;
                case TriggerActionType.RemoveObjByGroup:
                    scene.RemoveObjByGroup(GetInt(0));
                    break;
                case TriggerActionType.SpawnGroup:
                    object pos = context != null ? context.GetParam("pos") : null;
                    scene.PushToBeSpawnGroup(GetInt(0), Convert.ToSingle(m_params[1]), pos is Vector3 ? (Vector3)pos : Vector3.zero);
                    break;
                case TriggerActionType.UpdateCounter:
                    scene.UpdateCounter(GetInt(0), GetInt(1));
                    break;
                case TriggerActionType.TimeScale:
                    scene.OnTimeScale(m_params[0] + "," + m_params[1]);
                    break;
                case TriggerActionType.VictorEff:
                    scene.PlayVictorEff();
                    break;
            }
        }
    }
}
