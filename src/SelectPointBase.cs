/*
 * Base for map points. init stores the level id and sets the animator's unlock flag when the id is
 * at or below unlock_level, and it never clears that flag.
 */
using UnityEngine;

public class SelectPointBase : Sprite
{
	public Animator BackGrooud_Obj;
	[HideInInspector]
	public GameControl Game;
	protected string Name="Point";
	[HideInInspector]
	public int levelId;
	public void init(int levelid)
	{
		levelId = levelid;
		if (levelId <= LevelConfig.unlock_level) {
			BackGrooud_Obj.SetBool("unlock",true);
		}
	}
	
	public void Dispose()
		
	{
		// Game is cleared before the base Sprite cleanup, and then the GameObject is destroyed.
		Game = null;
		base.Dispose ();
		Destroy (gameObject);
	}
}
