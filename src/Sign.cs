/*
 * Shows the notice for a granted bonus: typeNum 1 shows the Time icon and any other value shows
 * the Search icon. Close becomes clickable in WindowsIn, and closing reports to
 * MenuPage.CloseSignHandle.
 */
using System;
using UnityEngine;

public class Sign : WindowsBase
{
    public GameButton Close;
	public GameObject Search;
    public GameObject Time;

    public void init(int typeNum)
    {
        // Stays off until WindowsIn, so Close cannot be pressed while the window is still opening.
        Close.gameObject.collider2D.enabled = false;

        if (typeNum == 1)
        {
            Time.SetActive(true);
        }
        else
        {
            Search.SetActive(true);
        }

        base.init();
    }

    protected void WindowsIn()
    {
        Close.gameObject.collider2D.enabled = true;
        Close.addEventListener(Event.EVENT_MOUSE_UP, CloseHandle);
    }

    public void CloseHandle()
    {
        Game.Control.Sound.PlaySound(GameConfig.ButtonClip, 1, 0);
        Hide("Close");
    }

    protected void WindowsOut(string Type)
    {
        (Game as MenuPage).CloseSignHandle(Type);
    }
	public void Dispose()
	{
        base.Dispose();
		Destroy (base.gameObject);
	}
}
