/*
 * Passes mouse presses to rootMovie.MouseDownHandle, but only while eventAble is true.
 */
using UnityEngine;

public class MouseEvent : BaseSprite 
{
	[HideInInspector]
	public MainPage rootMovie;
	[HideInInspector]
	public bool eventAble;
	public void Init(MainPage _rootMovie)
	{
		rootMovie = _rootMovie;
	}
	public void EnterFrame()
	{
		
	}

	void OnMouseDown()
	{
		if(!eventAble) return;
		rootMovie.MouseDownHandle();
	}
}
