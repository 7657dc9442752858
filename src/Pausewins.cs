/*
 * Runs the pause window over MainPage. Its buttons cannot be clicked until WindowsIn adds the
 * listeners and turns the colliders on. Resume or Menu hides the window with that type, and
 * WindowsOut passes the type to PauseWinCloseHandle.
 */
using UnityEngine;

public class Pausewins : WindowsBase {
	public GameButton Resume;
	public GameButton Menu;


	public void init()
	{
		Resume.gameObject.collider2D.enabled= false;
		Menu.gameObject.collider2D.enabled= false;
        base.init ();
	}
	protected void WindowsIn(){
        // Values 0–3 out of 0–9 (40%) show the rating popup, otherwise the other popup; an
        // interstitial follows in both cases.
        int RandNum = Random.Range(0, 10);
        if (RandNum < 4)
        {
            Game.ShowPopUpRate(false);
        }
        else
        {
        Game.showTuijianApp(false);
        }
        GameData.ShowInterstitial();
		Resume.addEventListener (Event.EVENT_MOUSE_UP, ResumeHandle);
		Menu.addEventListener (Event.EVENT_MOUSE_UP, MenuHandle);
		Resume.gameObject.collider2D.enabled= true;
		Menu.gameObject.collider2D.enabled= true;
	}

	public void MoreHandle(){
		Game.Control.Sound.PlaySound(GameConfig.ButtonClip, 1, 0);
		GameData.ShowMoreGame ();
	}

	public void ResumeHandle(){
		Game.Control.Sound.PlaySound(GameConfig.ButtonClip, 1, 0);
		Hide ("Resume");
	}
	public void MenuHandle(){
		Game.Control.Sound.PlaySound(GameConfig.ButtonClip, 1, 0);
		Hide ("Menu");
	}

	/// <summary>
	/// Game has to be a MainPage for this cast to reach PauseWinCloseHandle.
	/// </summary>
	protected void WindowsOut(string Type){
		(Game as MainPage).PauseWinCloseHandle (Type);
	}

	public void Dispose()
	{
		base.Dispose ();
		Destroy (base.gameObject);
	}
}
