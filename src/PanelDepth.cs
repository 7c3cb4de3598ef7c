/*
 * Holds two named integer depth constants for UI panels.
 */
using UnityEngine;

public class PanelDepth {

    public static readonly int UI_MAIN = -20;     //主UI根件
    public static readonly int UI_DEFAULT = 1;    //默认
}
