/*
 * Runs the menu screen. It shifts edge elements to fit the screen width, wires up the Play and
 * Settings buttons, and on its first OnInit it may grant one free time or search bonus with a
 * notice window; otherwise it shows a random popup. The settings and notice windows report back
 * through CloseSet and CloseSignHandle, which dispose them and clear the references that stop them
 * being opened twice.
 */
using UnityEngine;
using System.Collections;

public class MenuPage : PageInterface {
	public Sign Sign_link;
	public GameButton PlayButton;
	public GameButton SetButton;
	public GameObject juan_left;
	public GameObject juan_Right;
	public BaseSpriteAnim Play_Anim;
	public GameObject Icon;
	public SetWins Set_link;

	private SetWins SetWinObj;
	private Sign SignObj;
	private void Start(){
		Adaptation ();
	}

	public void Adaptation()
	{
		base.Adaptation ();
		// When GameData.IsDebug is set, InAdShow is forced to 1 each time the page adapts.
		if (GameData.IsDebug)
			GameData.InAdShow = 1;

		MoveBx (SetButton.transform, -ScreenAdaptation.clip_width);
		MoveBx (juan_left.transform, ScreenAdaptation.clip_width);
		MoveBx (juan_Right.transform, -ScreenAdaptation.clip_width);
	}

    public void OnInit(GameControl game)
    {
        if (!init)
        {
            PageName = "MenuPage";
            init = true;
            base.OnInit(game);
            PlayButton.addEventListener(Event.EVENT_MOUSE_UP, PlayHandle);
            SetButton.addEventListener(Event.EVENT_MOUSE_UP, SetHandle);
            Hashtable Para = new Hashtable();
            Para.Add("Type", 3);
            Play_Anim.init(Para);

            bool ShowSign = false;

            bool TimeLow = false;
            bool SearchLow = false;

            int TypeNum = 0;

            // ShowSignInWindows sets LogSign, so the grant happens at most once while that flag
            // stays true. A count below 3 counts as low.
            if (GameData.LogSign == false)
            {
                if (GameConfig.TimeNum < 3)
                    TimeLow = true;

                if (GameConfig.SearchNum < 3)
                    SearchLow = true;

                if (TimeLow && SearchLow)
                {
                    ShowSign = true;
                    // Random.Range with int bounds leaves out the maximum, so 0 and 1 each choose
                    // one bonus with even odds. TypeNum 1 means time and 2 means search; Sign uses
                    // it to pick its icon.
                    if (Random.Range(0, 2) == 0)
                    {
                        GameConfig.TimeNum++;
                        PlayerPrefs.SetInt("TimeNum", GameConfig.TimeNum);

                        TypeNum = 1;
                    }
                    else
                    {
                        GameConfig.SearchNum++;
                        PlayerPrefs.SetInt("SearchNum", GameConfig.SearchNum);

                        TypeNum = 2;
                    }
                }
                else if (TimeLow)
                {
                    ShowSign = true;
                    GameConfig.TimeNum++;
                    PlayerPrefs.SetInt("TimeNum", GameConfig.TimeNum);

                    TypeNum = 1;
                }
                else if (SearchLow)
                {
                    ShowSign = true;
                    GameConfig.SearchNum++;
                    PlayerPrefs.SetInt("SearchNum", GameConfig.SearchNum);

                    TypeNum = 2;
                }
            }

            if (ShowSign)
            {
                ShowSignInWindows(TypeNum);
            }
            else
            {
                // RandNum runs from 0 to 9, so the values 0–4 show the rating popup half of the
                // time.
                int RandNum = Random.Range(0, 10);
                if (RandNum < 5)
                {
                    ShowPopUpRate(false);
                }
                else
                {
                    showTuijianApp(false);
                }
            }
        }
    }

    public void ShowSignInWindows(int typeNum)
    {
        GameData.LogSign = true;
        SignObj = Instantiate(Sign_link) as Sign;
        SignObj.transform.parent = base.transform;
        SignObj.Game = this;
        SignObj.init(typeNum);
    }
    public void CloseSignHandle(string Type)
    {
        SignObj.Dispose();
        SignObj = null;
    }

	public void RankHandle(){
		// Ignored while the settings window is open; MoreHandle uses the same check.
		if(SetWinObj != null)
			return;
		
		Control.Sound.PlaySound(GameConfig.ButtonClip, 1, 0);
		GameData.ShowLeaderBoard ();
	}

	public void MoreHandle(){
		if(SetWinObj != null)
			return;
		
		Control.Sound.PlaySound(GameConfig.ButtonClip, 1, 0);
		GameData.ShowMoreGame ();
	}

	public void PlayHandle(){
		Control.Sound.PlaySound(GameConfig.ButtonClip, 1, 0);
		Control.MenuPlayHandle();
	}

	public void SetHandle(){
		Control.Sound.PlaySound(GameConfig.ButtonClip, 1, 0);
		// The click sound plays even when the window already exists. The null check keeps it to
		// one settings window at a time.
		if(SetWinObj != null)
			return;
		
		SetWinObj = Instantiate(Set_link) as SetWins;
		SetWinObj.transform.parent = base.transform;
		SetWinObj.Game = this;
		SetWinObj.init ();
	}
    public void CloseSet()
    {
        // Clearing the reference lets SetHandle, RankHandle and MoreHandle act again.
        SetWinObj.Dispose();
        SetWinObj = null;
    }

    public void Dispose()
    {
        PlayButton.removeEventListener(Event.EVENT_MOUSE_UP, PlayHandle);
        base.Dispose();
        Destroy(base.gameObject);
    }
}
