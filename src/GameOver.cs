/*
 * Drives the game-over window: its Back and Menu buttons stay unclickable from init until
 * WindowsIn adds mouse-up listeners and enables their colliders. Each handler plays the button
 * sound and hides the window with "level" or "menu", and WindowsOut passes its type string to
 * MainPage.OverWinsCloseHandle.
 */
using UnityEngine;

public class GameOver :WindowsBase {

	public GameButton Back;
	public GameButton Menu;
	
	public void init()
	{
		Back.gameObject.collider2D.enabled=false;
		Menu.gameObject.collider2D.enabled=false;
		base.init();
	}
	protected  void WindowsIn(){
		Back.addEventListener(Event.EVENT_MOUSE_UP,BackHandle);
		Menu.addEventListener(Event.EVENT_MOUSE_UP,MenuHandle);
		Back.gameObject.collider2D.enabled=true;
		Menu.gameObject.collider2D.enabled=true;
	}
	public void MenuHandle(){
		Game.Control.Sound.PlaySound(GameConfig.ButtonClip,1f,0);
		Hide("menu");
	}
	
	public void BackHandle(){
		Game.Control.Sound.PlaySound(GameConfig.ButtonClip,1f,0);
		Hide("level");
	}
	
	public void MoreHandle()
	{
		Game.Control.Sound.PlaySound(GameConfig.ButtonClip,1f,0);
		GameData.ShowMoreGame();
	}
	
	protected  void WindowsOut(string Type)
	{
		(Game as MainPage).OverWinsCloseHandle(Type);
	}
	
	/// <summary>
	/// Runs the base cleanup before destroying the window's GameObject.
	/// </summary>
	public void Dispose()
	{
		base.Dispose();
		GameObject.Destroy(gameObject);
	}
	
}
