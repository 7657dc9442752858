/*
 * Holds a list of boxed ints. Contains scans it linearly, and both it and Get unbox each element,
 * so any non-int placed in My makes them throw.
 */
using UnityEngine;
using System.Collections;

public class MyArray 
{
	public ArrayList My;
	public MyArray ()
	{
		My = new ArrayList ();
	}
	public int Count
	{
		get
		{
			return My.Count;
		}
	}
	public bool Contains(int Value)
	{
		for(int i=0;i<My.Count;i++)
		{
			int ary=(int)My[i];
			if(ary==Value)
			{	
				return true;
			}
		}
		return false;
	}
	public int Get(int index)
	{
		return (int)My[index];
	}
	public void Add(int Value)
	{
		My.Add(Value);
	}
}
