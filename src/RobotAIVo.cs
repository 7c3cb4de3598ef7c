/*
 * Plain data holder for a robot's AI settings: id, tree id, degree and a float parameter list.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class RobotAIVo
{
    public Int32 id;
    public Int32 treeId;
    public Int32 degree;
    public List<float> param;
}
