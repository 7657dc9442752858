/*
 * Runs one difference-finding round. OnInit loads the level's difference rectangles into
 * PointArray as pairs, creates the picture and a click catcher, and starts the timer. Each press
 * on the catcher reaches MouseDownHandle, which removes the pair that was hit, marks both of its
 * points with a numbered circle and updates the found counter; a miss costs four seconds. The hint
 * and time buttons spend bonus counts that are saved to PlayerPrefs. Pause, timeout and completion
 * each stop input and the timer, then open a window whose close callback chooses the next page.
 */
using UnityEngine;
using System.Collections;
public class MainPage:PageInterface
{
	public ErrorUi ErrorUi_link;
	public Pausewins Pausewins_link;
	public LevelCompleted Completed_link;
	public GameOver Fail_link;
	public FlyTime FlyTime_link;
	public GameTimer gameTimer;
	public GameScoreScript LevelNum;
	public GameScoreScript TimesNum;
	public GameScoreScript SearchsNum;
	public MouseEvent Mouse_link;
	public Quan Quan_link;
	public GameObject[] Images_Dif;
	private MouseEvent MouseObj;
	/// <summary>
	/// Holds DiffPoints objects in pairs: indices 2k and 2k+1 are the two points of one difference.
	/// Every removal takes a whole pair, so this layout holds until the round ends.
	/// </summary>
	private ArrayList PointArray;
	/// <summary>
	/// Counts the pairs found so far. Both circles of a pair show this same number.
	/// </summary>
	private int IDvalue;
	public GameScoreScript CurNum;
	public GameScoreScript TargetNum;
	public GameButton TimeButtom;
	public GameButton SearchButtom;
	public GameButton PauseButtom;
	private LevelCompleted CompletedObj;
	private GameOver FailObj;
	private Pausewins PausewinsObj;
	private GameObject Img;
	private int level_Id;
	/// <summary>
	/// Holds the number of pairs at level start, so that the count of pairs left can be turned into
	/// a count of pairs found.
	/// </summary>
	private int TotalDiff;
	private void Start()
	{
		Adaptation();
	}
	public void Adaptation()
	{
		base.Adaptation();
	}
	/// <summary>
	/// The init flag turns repeat calls into no-ops. PointArray has to be created before initLevel
	/// fills it.
	/// </summary>
	public void OnInit(GameControl game)
	{
		if(!init)
		{
			PageName = "MainPage";
			init = true;
			base.OnInit(game);
			IDvalue = 0;
			gameTimer.init();
			gameTimer.Game = this;
			LevelNum.init();
			TimesNum.init();
			SearchsNum.init();
			CurNum.init();
			TargetNum.init();
			PointArray = new ArrayList();
			initLevel(LevelPage.TmpLevel);
			GameData.HideAd();
		}
	}
	private void initLevel(int levelId)
	{
		level_Id = levelId;
		LevelNum.setNumber(levelId);
		ChangeBounsTimesNum();
		ChangeBounsSearchNum();
		// Level IDs start at 1, so level 1 reads LevelData[0].
		ULevelUO uLevelUO = GameConfig.LevelData[levelId - 1] as ULevelUO;
		string[] values = uLevelUO.DiffPoints.Split(new char[]
		{
			'|'
		});
		// DiffPoints holds four '|'-separated integers per point (x, y, width, height); a count
		// that is not a multiple of four makes values[i + n] go out of range.
		for(int i = 0; i < values.Length; i += 4)
		{
			DisPoint disPoint = new DisPoint();
			disPoint.x = int.Parse(values[i]);
			disPoint.y = int.Parse(values[i + 1]);
			// Stores half sizes using integer division: a width of 41 gives w2 = 20.
			disPoint.w2 = int.Parse(values[i + 2]) / 2;
			disPoint.h2 = int.Parse(values[i + 3]) / 2;
			PointArray.Add(disPoint);
		}
		// For example, 24 values give 6 points, which is 3 differences.
		TotalDiff = PointArray.Count/2;
		TargetNum.TweenToNumber(TotalDiff, null);
		MouseObj =  Instantiate(Mouse_link) as MouseEvent;
		MouseObj.transform.parent = base.transform;
		MouseObj.rootMovie = this;
		this.Img =  Instantiate(Images_Dif[uLevelUO.Images_Id]) as GameObject;
		this.Img.transform.parent = base.transform;
		// Input is turned on only after the picture and the catcher both exist.
		MouseObj.eventAble = true;
		gameTimer.start(uLevelUO.times, 1000f, uLevelUO.times);
		TimeButtom.addEventListener(Event.EVENT_MOUSE_UP, TimeHandle);
		SearchButtom.addEventListener(Event.EVENT_MOUSE_UP, SearchHandle);
		PauseButtom.addEventListener(Event.EVENT_MOUSE_UP, PausedHandle);
	}
	public void PausedHandle()
	{
		Control.Sound.PlaySound(GameConfig.ButtonClip, 1f, 0f);
		// Hides the picture while the pause window is up; PauseWinCloseHandle shows it again on
		// Resume.
		this.Img.SetActive(false);
		MouseObj.eventAble = false;
		gameTimer.pause();
		PausewinsObj =  Instantiate(Pausewins_link) as Pausewins;
		PausewinsObj.transform.parent = base.transform;
		PausewinsObj.Game = this;
		PausewinsObj.init();
		GameData.ShowAd();
	}
	/// <summary>
	/// Any type other than "Resume" leaves the round and goes to the level page.
	/// </summary>
	public void PauseWinCloseHandle(string Type)
	{
		PausewinsObj.Dispose();
		if(Type.Equals("Resume"))
		{
			this.Img.SetActive(true);
			gameTimer.unPause();
			MouseObj.eventAble = true;
			GameData.HideAd();
		}
		else
		{
			Control.BackChangePage("level");
		}
	}
	public void TimeHandle()
	{
		// With no bonus left, only the wrong sound plays. Otherwise one bonus is spent and saved,
		// and the timer and input stay stopped until FlyCompleted adds 10 seconds and turns them
		// back on.
		if(GameConfig.TimeNum > 0)
		{
			GameConfig.TimeNum--;
			ChangeBounsTimesNum();
			PlayerPrefs.SetInt("TimeNum", GameConfig.TimeNum);
			gameTimer.pause();
			MouseObj.eventAble = false;
			FlyTimeUI();
		}
		else
		{
			Control.Sound.PlaySound(GameConfig.WrongClip, 1f, 0f);
		}
	}
	public void FlyTimeUI()
	{
		FlyTime fly =  Instantiate(FlyTime_link) as FlyTime;
		fly.transform.parent = base.transform;
		fly.Game = this;
		fly.SetFlashPostion(63f, 456f);
		fly.Fly();
		Control.Sound.PlaySound(GameConfig.FlyClip, 0.4f, 0f);
	}
	public void FlyCompleted()
	{
		gameTimer.addTime(10f);
		gameTimer.unPause();
		MouseObj.eventAble = true;
		Control.Sound.PlaySound(GameConfig.AddTimeClip, 1f, 0f);
	}
	public void SearchHandle()
	{
		// Does nothing once every pair has been found.
		if(PointArray.Count > 0)
		{
			if(GameConfig.SearchNum > 0)
			{
				Control.Sound.PlaySound(GameConfig.HintClip, 1f, 0f);
				MouseObj.eventAble = false;
				GameConfig.SearchNum--;
				ChangeBounsSearchNum();
				PlayerPrefs.SetInt("SearchNum", GameConfig.SearchNum);
				// Picks a random pair; because the array holds pairs, index pair * 2 is always the
				// first point of a pair.
				int pairCount = PointArray.Count / 2;
				int pair = Random.Range(0, pairCount);
				int firstIndex = pair * 2;
				int secondIndex = firstIndex + 1;
				DisPoint firstPoint = PointArray[firstIndex] as DisPoint;
				DisPoint secondPoint = PointArray[secondIndex] as DisPoint;
				PointArray.RemoveRange(firstIndex, 2);
				IDvalue++;
				ShowQuanDisAtPos(firstPoint.x, firstPoint.y);
				ShowQuanDisAtPos(secondPoint.x, secondPoint.y);
				ChangeCurNum(PointArray.Count / 2);
				if(PointArray.Count > 0)
				{
					MouseObj.eventAble = true;
				}
				else
				{
					ShowLevelComplete();
				}
			}
			else
			{
				Control.Sound.PlaySound(GameConfig.WrongClip, 1f, 0f);
			}
		}
	}
	/// <summary>
	/// Shows the number of pairs found: with TotalDiff 5 and 3 pairs left, the counter tweens to 2.
	/// </summary>
	public void ChangeCurNum(int num)
	{
		CurNum.TweenToNumber(TotalDiff-num, null);
	}
	/// <summary>
	/// Input is turned off during the check so that a second press is not handled in the middle of
	/// an update. Each branch turns input back on unless the level has ended.
	/// </summary>
	public void MouseDownHandle()
	{
		MouseObj.eventAble = false;
		// Converts the mouse position from screen to world coordinates and then into the
		// Flash-style coordinates that DiffPoints uses.
		Vector3 flashPos = CoordinateSystem.UnityToFlash(Camera.main.ScreenToWorldPoint(new Vector3(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y, 0f)));
		float x = flashPos.x;
		float y = flashPos.y;
		bool hit = false;
		int index = -1;
		for(int i = 0; i < PointArray.Count; i++)
		{
			DisPoint disPoint = PointArray[i] as DisPoint;
			// The bounds are strict: with x = 100 and w2 = 20, a hit needs 80 < x < 120. The first
			// point that matches wins.
			if(x > disPoint.x - disPoint.w2 && x < disPoint.x + disPoint.w2 && y > disPoint.y - disPoint.h2 && y < disPoint.y + disPoint.h2)
			{
				hit = true;
				index = i;
				break;
			}
		}
		if(hit && index != -1)
		{
			Control.Sound.PlaySound(GameConfig.RightClip, 1f, 0f);
			DisPoint firstPoint = null;
			DisPoint secondPoint = null;
			// Parity finds the partner point: a hit at index 5 or at index 4 removes both 4 and 5.
			if(index % 2 == 0)
			{
				firstPoint = (PointArray[index] as DisPoint);
				secondPoint = (PointArray[index + 1] as DisPoint);
				PointArray.RemoveRange(index, 2);
			}
			else
			{
				firstPoint = (PointArray[index - 1] as DisPoint);
				secondPoint = (PointArray[index] as DisPoint);
				PointArray.RemoveRange(index - 1, 2);
			}
			IDvalue++;
			ShowQuanDisAtPos(firstPoint.x, firstPoint.y);
			ShowQuanDisAtPos(secondPoint.x, secondPoint.y);
			ChangeCurNum(PointArray.Count / 2);
			if(PointArray.Count > 0)
			{
				MouseObj.eventAble = true;
			}
			else
			{
				ShowLevelComplete();
			}
		}
		else
		{
			Control.Sound.PlaySound(GameConfig.WrongClip, 1f, 0f);
			ShowErrorUI(x, y);
			// A miss costs four seconds and leaves input on.
			gameTimer.subTime(4f);
			MouseObj.eventAble = true;
		}
	}
	public void ChangeBounsTimesNum()
	{
		TimesNum.TweenToNumber(GameConfig.TimeNum, null);
	}
	public void ChangeBounsSearchNum()
	{
		SearchsNum.TweenToNumber(GameConfig.SearchNum, null);
	}
	public void ShowQuanDisAtPos(int xx, int yy)
	{
		Quan quan =  Instantiate(Quan_link) as Quan;
		quan.transform.parent = base.transform;
		quan.SetFlashPostion(xx, yy);
		quan.init(IDvalue);
		quan.Show();
	}
	public void timeOutHandle()
	{
		Control.Sound.PlaySound(GameConfig.GameOverClip, 1f, 0f);
		MouseObj.eventAble = false;
		gameTimer.pause();
		FailObj =  Instantiate(Fail_link) as GameOver;
		FailObj.transform.parent = base.transform;
		FailObj.Game = this;
		FailObj.init();
		GameData.ShowAd();
	}
	public void OverWinsCloseHandle(string Type)
	{
		FailObj.Dispose();
		if(Type.Equals("level"))
		{
			Control.BackChangePage("level");
		}
		else
		{
			Control.BackChangePage("menu");
		}
	}
	public void ShowLevelComplete()
	{
		MouseObj.eventAble = false;
		gameTimer.pause();
		Control.Sound.PlaySound(GameConfig.LevelClearClip, 1f, 0f);
		// The star count is read after the timer is paused, and the score is always saved as 0.
		// iPhone saves stars and score in one call; other platforms use two calls.
		int starNum = gameTimer.getStarNum();
		if(GameData.Platform == GameConfig.IPHONE)
		{
			GameData.SaveLeveStarAndScore(level_Id, starNum, 0);
		}
		else
		{
			GameData.SaveLevelStar(level_Id, starNum);
			GameData.saveLevelScore(level_Id, 0);
		}
		CompletedObj =  Instantiate(Completed_link) as LevelCompleted;
		CompletedObj.transform.parent = base.transform;
		CompletedObj.Game = this;
		CompletedObj.init(level_Id, gameTimer.getStarNum());
		GameData.ShowAd();
	}
	public void ShowErrorUI(float xx, float yy)
	{
		print(xx + "===" + yy);
		ErrorUi errUi =  Instantiate(ErrorUi_link) as ErrorUi;
		errUi.transform.parent = base.transform;
		errUi.SetFlashPostion(xx, yy);
		errUi.init();
	}
	public void CompletedCloseHandle(string Type)
	{
		CompletedObj.Dispose();
		if(Type.Equals("level"))
		{
			Control.BackChangePage("level");
		}
		else
		{
			Control.BackChangePage("menu");
		}
	}
	public void Chear()
	{
		// Drops the point list. Dispose calls this before the base teardown and before destroying
		// the object.
		PointArray = null;
	}
	public void Dispose()
	{
		Chear();
		base.Dispose();
		Destroy(base.gameObject);
	}
}
