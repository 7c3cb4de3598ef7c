/*
 * Scene type values compared against SceneVo.stype; SceneModel.ParseConfig uses PLOT_TYPE to
 * collect plot scenes.
 */
using UnityEngine;

public class SceneConst
{
	public static readonly int PLOT_TYPE = 11;
	public static readonly int FIGHT_TYPE = 20;
	public static readonly int HIDDEN_TYPE = 21;
	public static readonly int TYPE_REDBLUE = 52;	// 赏金猎杀 (bounty)
	public static readonly int TYPE_HUNTGAME = 53;	// 猎杀游戏 (melee hunt)
	
}
