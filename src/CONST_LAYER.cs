/*
 * Bit flags for body layers; ALL and HIT both equal UP | DOWN.
 */
using UnityEngine;

public class CONST_LAYER
{
    public const int UP = 1<<0;           //上层
    public const int DOWN = 1<<1;        //下层
    public const int ALL = 3; 			//所有
    public const int HIT = 3; 		 //我和AI可被击中层
}
