/*
 * Describes one level: '|'-separated DiffPoints, a picture index, and times (default 60).
 */
using UnityEngine;

public class ULevelUO
{
	public string DiffPoints = string.Empty;
	public int Images_Id = 0;
	public int times = 60;
}
