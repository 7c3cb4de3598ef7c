using Foundation;
using System;
using UnityEngine;
using System.Collections.Generic;
using com.game;

public class RobotAIVo
{
    public Int32 id;
    public Int32 treeId;
    public Int32 degree;
    /// <summary>
    /// Has no initializer, so it is null until filled.
    /// </summary>
    public List<float> param;
}
