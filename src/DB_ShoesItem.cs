/*
 * Plain data row giving a shoe item's sex, type, height and name suffix.
 */
using System;

public class DB_ShoesItem
{
	public int ID { get; set; }
	public int Sex { get; set; }
	public int Type { get; set; }
	public int Height { get; set; }
	public string Suffix { get; set; }
}
