using System;

/// <summary>
/// model_state_conf_n entry: one animator state of one controller.
/// </summary>
[Serializable]
public class ModelStateVo
{
    /// <summary>
    /// Seconds the state plays.
    /// </summary>
    public float duration;
}
