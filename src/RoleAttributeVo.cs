/*
 * Serializable role stats for one prototype at one level; it defines no key method.
 */
using UnityEngine;
using System;


[Serializable]
public class RoleAttributeVo{


	public int protoId;

	public int lv;

	public int maxhp;
	
	public int att;
	
	public int def;

	public float crit;
	
	public float speed;

	public int energy;

	public int energy_inc;

	
}
