/*
 * Runs the settings window over MenuPage. The check marks mirror GameData.sound and
 * GameData.music, and each toggle flips its flag, updates its mark, then calls the matching
 * MenuPage handler. Close cannot be clicked until WindowsIn, and closing reaches
 * MenuPage.CloseSet, which disposes this window.
 */
using UnityEngine;

public class SetWins : WindowsBase {
    public GameButton Close;

    public GameButton SoundSelect;
    public GameObject SoundOk;

    public GameButton MusicSelect;
    public GameObject MusicOk;
		
    public void init()
    {
        // The check marks are set from the current flags before the window opens.
        SoundOk.SetActive(GameData.sound);
        MusicOk.SetActive(GameData.music);
        Close.gameObject.collider2D.enabled= false;
        base.init ();
    }

    protected void WindowsIn()
    {
        Close.addEventListener(Event.EVENT_MOUSE_UP, CloseHandle);
        SoundSelect.addEventListener(Event.EVENT_MOUSE_UP, SoundHandle);
        Close.gameObject.collider2D.enabled= true;
        MusicSelect.addEventListener(Event.EVENT_MOUSE_UP, MusicHandle);
    }

    public void CloseHandle()
    {
        Game.Control.Sound.PlaySound(GameConfig.ButtonClip, 1, 0);
        Hide("close");
    }

    public void SoundHandle()
    {
        Game.Control.Sound.PlaySound(GameConfig.ButtonClip, 1, 0);
        GameData.sound = !GameData.sound;
        SoundOk.SetActive(GameData.sound);
        (Game as MenuPage).SoundSelectHandle();
    }

    public void MusicHandle()
    {
        Game.Control.Sound.PlaySound(GameConfig.ButtonClip, 1, 0);
        GameData.music = !GameData.music;
        MusicOk.SetActive(GameData.music);
        (Game as MenuPage).MusicSelectHandle();
    }
	public void MoreHandle(){
		Game.Control.Sound.PlaySound(GameConfig.ButtonClip, 1, 0);
		GameData.ShowMoreGame ();
	}

    /// <summary>
    /// The type is ignored. Game has to be a MenuPage for the cast to reach CloseSet.
    /// </summary>
    protected void WindowsOut(string Type)
    {
        (Game as MenuPage).CloseSet();
    }

	public void Dispose()
	{
        base.Dispose();
		Destroy (base.gameObject);
	}
}
