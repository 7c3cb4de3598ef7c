/*
 * Skin slot state: equipped skin per position plus ExpireSkin entries.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class RoleSkinInfo{
	public int position;//装备位，比如兵种上只有头部一个部位

	public int skin_id;//装备的皮肤id,0代表初始皮肤

	public List<ExpireSkin> skins;
}
