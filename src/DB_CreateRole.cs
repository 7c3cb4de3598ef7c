/*
 * Plain data row for a role preset: id, sex, type, equipment id list and clips text.
 */
using System;
using System.Collections.Generic;

public class DB_CreateRole
{
	public int ID { get; set; }
	public int Sex { get; set; }
	public int Type { get; set; }
	public List<int> Equips { get; set; }
	public string Clips { get; set; }
}
