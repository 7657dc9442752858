/*
 * Builds the game's scene in code: Build sends the name "game" to Game and every other name on to
 * TestScenes. Game first makes the objects that several pages share: one IntervalTimer, one Num,
 * one SaleTweenNum and one Popup. It then makes the camera and GameControl, and fills
 * GameControl's links with the sound managers, the platform interfaces and the three pages. Menu,
 * Level and MainView receive the shared objects as arguments, so every page holds the very same
 * timer, digits and popup. Each call to Game builds a fresh, separate set of all these objects.
 */
using UnityEngine;
using static Build;

/// <summary>
/// The scenes, built in code as the engine would load them from the scene file and its prefabs.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Returns true only when a scene was built; for a name neither switch knows, TestScenes.Build
	/// returns false and nothing is created.
	/// </summary>
	public static bool Build(string scene)
	{
		switch (scene)
		{
			case "game": Game(); return true;
			default: return TestScenes.Build(scene);
		}
	}

	/// <summary>The game: GameControl, its camera and sound, and every prefab its scripts open.</summary>
	public static GameControl Game()
	{
		// These four are made first because later builders receive them. The timer alone goes to
		// GameControl, GameTimer, ErrorUi and FlyTime, so all four hold one instance.
		IntervalTimer timer = Prefab<IntervalTimer>("IntervalTimer", false);
		Num num = Digits();
		SaleTweenNum tween = Prefab<SaleTweenNum>("SaleTweenNum", false);
		Popup popup = PopupPrefab();

		// The camera sits at z = -10, facing +z as Unity cameras do by default. ScreenAdaptation
		// gets it as its only camera, and GameControl keeps the ScreenAdaptation, not the Camera,
		// as CameraObject.
		GameObject cameraObject = new GameObject("Main Camera");
		cameraObject.transform.position = new Vector3(0, 0, -10);
		Camera camera = cameraObject.AddComponent<Camera>();
		camera.orthographicSize = 2.4f;
		ScreenAdaptation adaptation = cameraObject.AddComponent<ScreenAdaptation>();
		adaptation.cameras = new Camera[] { camera };

		GameControl control = new GameObject("GameControl").AddComponent<GameControl>();
		control.Time_link = timer;
		control.CameraObject = adaptation;
		control.Music = Sound<MusicManage>("MusicManage");
		control.Sound = Sound<SoundManage>("SoundManage");
		// Only the GameObjects of the two platform interfaces reach GameControl; the GameCenter is
		// reachable only through IphoneInterface.GameCenter_link.
		control.AndInterface = Prefab<AndroidInterface>("AndroidInterface", false).gameObject;
		IphoneInterface iphone = Prefab<IphoneInterface>("IphoneInterface", false);
		iphone.GameCenter_link = Prefab<GameCenter>("GameCenter", false);
		control.IpInterface = iphone.gameObject;
		control.LockUILink = Prefab("LockView");
		control.MenuUiLink = Menu(popup).gameObject;
		control.LevelUiLink = Level(popup, num).gameObject;
		control.MainUiLink = MainView(popup, num, tween, timer).gameObject;
		return control;
	}

	/// <summary>
	/// Position i here becomes SoundManage.Clips[i], so index 2 is WrongClip and index 10
	/// AddTimeClip. Inserting a name shifts every later index.
	/// </summary>
	static readonly string[] ClipNames = { "ButtonClip", "RightClip", "WrongClip", "LevelClearClip", "Star1Clip",
		"Star2Clip", "Star3Clip", "GameOverClip", "HintClip", "FlyClip", "AddTimeClip" };

	static T Sound<T>(string name) where T : SoundBase
	{
		GameObject go = new GameObject(name);
		go.AddComponent<AudioSource>();
		T sound = go.AddComponent<T>();
		// The test is on the exact type, so only SoundManage gets clips; MusicManage, or any
		// subclass of SoundManage, is left as its own script sets it.
		if (typeof(T) == typeof(SoundManage))
		{
			sound.Clips = new AudioClip[ClipNames.Length];
			for (int i = 0; i < ClipNames.Length; i++) sound.Clips[i] = new AudioClip(ClipNames[i]);
		}
		return sound;
	}

	/// <summary>
	/// Sign and SetWins are each built on their own and then joined to the page only through
	/// Sign_link and Set_link.
	/// </summary>
	static MenuPage Menu(Popup popup)
	{
		MenuPage menu = Prefab<MenuPage>("MenuPage");
		GameObject g = menu.gameObject;
		menu.PopUp_link = popup;
		menu.Icon = Picture(g, "Icon", 0, 1);
		menu.PlayButton = Button(g, "PlayButton", 0, -1);
		// Play_Anim is given the PlayButton's object, where the page's other parts are given the
		// page object g.
		menu.Play_Anim = Picture<BaseSpriteAnim>(menu.PlayButton.gameObject, "Play_Anim");
		menu.SetButton = Button(g, "SetButton", 3.5f, 2);
		menu.juan_left = Picture(g, "juan_left", -3.6f, 0);
		menu.juan_Right = Picture(g, "juan_Right", 3.6f, 0);

		Sign sign = Prefab<Sign>("Sign");
		sign.Close = Button(sign.gameObject, "Close", 1.2f, 0.8f);
		sign.Search = Hidden(sign.gameObject, "Search");
		sign.Time = Hidden(sign.gameObject, "Time");
		menu.Sign_link = sign;

		SetWins set = Prefab<SetWins>("SetWins");
		set.Close = Button(set.gameObject, "Close", 1.2f, 0.8f);
		set.SoundSelect = Button(set.gameObject, "SoundSelect", -0.5f, 0.2f);
		// Each tick picture gets the same numbers as its toggle: SoundOk with SoundSelect at -0.5,
		// 0.2, and MusicOk with MusicSelect at -0.5, -0.4.
		set.SoundOk = Picture(set.gameObject, "SoundOk", -0.5f, 0.2f);
		set.MusicSelect = Button(set.gameObject, "MusicSelect", -0.5f, -0.4f);
		set.MusicOk = Picture(set.gameObject, "MusicOk", -0.5f, -0.4f);
		menu.Set_link = set;
		return menu;
	}

	static LevelPage Level(Popup popup, Num num)
	{
		LevelPage level = Prefab<LevelPage>("LevelPage");
		GameObject g = level.gameObject;
		level.PopUp_link = popup;
		level.empty_link = Prefab("empty", false);
		level.flipPrev = Button(g, "flipPrev", -3.5f, 0);
		level.flipNext = Button(g, "flipNext", 3.5f, 0);
		level.LevelMenu = Button(g, "LevelMenu", -3.5f, 2);
		level.juan_left = Picture(g, "juan_left", -3.6f, 0);
		level.juan_Right = Picture(g, "juan_Right", 3.6f, 0);
		level.PageLock_link = Prefab("PageLock");

		LevelSelectThume thume = Prefab<LevelSelectThume>("LevelSelectThume");
		GameObject t = thume.gameObject;
		t.AddComponent<BoxCollider2D>();
		thume.BackGrooud_Obj = Child<Animator>(t, "background");
		// The thumbnail's numbers are passed null for the tween, where MainView's numbers get the
		// shared SaleTweenNum; all of them use the one Num.
		thume.levelNum = Number(t, "levelNum", "LevelNum", 2, 0, 0, num, null);
		thume.ScoreNum = Number(t, "ScoreNum", "LevelScore", 3, 0, -0.3f, num, null);
		thume.slock = Hidden(t, "lock");
		thume.star1 = Hidden(t, "star1", -0.2f, 0.3f).AddComponent<Animator>();
		thume.star2 = Hidden(t, "star2", 0, 0.35f).AddComponent<Animator>();
		thume.star3 = Hidden(t, "star3", 0.2f, 0.3f).AddComponent<Animator>();
		level.selectThume_link = thume;

		SelectPointBase point = Prefab<SelectPointBase>("SelectPoint");
		point.BackGrooud_Obj = Child<Animator>(point.gameObject, "background");
		level.selectPoint_link = point;

		LevelIcon you = Prefab<LevelIcon>("You");
		you.light = Picture<Animator>(you.gameObject, "light");
		level.YouIcon_link = you;
		return level;
	}

	static MainPage MainView(Popup popup, Num num, SaleTweenNum tween, IntervalTimer timer)
	{
		MainPage main = Prefab<MainPage>("MainPage");
		GameObject g = main.gameObject;
		main.PopUp_link = popup;

		GameTimer gameTimer = Child<GameTimer>(g, "GameTimer", 0, 2.25f);
		gameTimer.MaskObject = Picture(gameTimer.gameObject, "mask", -2.4f, 0);
		gameTimer.TimeFire_link = Prefab("flame");
		gameTimer.TimerLink = timer;
		gameTimer.Star2 = Picture<Animator>(gameTimer.gameObject, "Star2", 0.5f, 0);
		gameTimer.Star3 = Picture<Animator>(gameTimer.gameObject, "Star3", 1.5f, 0);
		main.gameTimer = gameTimer;

		main.LevelNum = Number(g, "LevelNum", "LevelNum", 2, -3.5f, 2.25f, num, tween);
		main.TimesNum = Number(g, "TimesNum", "TimesNum", 2, -3.1f, -2.1f, num, tween);
		// SearchsNum is passed "TimesNum" like TimesNum, and CurNum and TargetNum share "DisNum",
		// so the third argument differs from the object name.
		main.SearchsNum = Number(g, "SearchsNum", "TimesNum", 2, -2.1f, -2.1f, num, tween);
		main.CurNum = Number(g, "CurNum", "DisNum", 2, 3.1f, 2.25f, num, tween);
		main.TargetNum = Number(g, "TargetNum", "DisNum", 2, 3.6f, 2.25f, num, tween);
		main.TimeButtom = Button(g, "TimeButtom", -3.4f, -2.1f);
		main.SearchButtom = Button(g, "SearchButtom", -2.4f, -2.1f);
		main.PauseButtom = Button(g, "PauseButtom", 3.6f, -2.1f);

		main.Mouse_link = Prefab<MouseEvent>("MouseEvent", false);
		main.Mouse_link.gameObject.AddComponent<BoxCollider2D>();
		main.Images_Dif = new GameObject[GameConfigLevels];
		// Names run from Images_0 to Images_54, so Images_Dif[i] holds the object named Images_i;
		// GameConfigLevels sets both the array length and the loop.
		for (int i = 0; i < GameConfigLevels; i++) main.Images_Dif[i] = Prefab("Images_" + i);

		Quan quan = Prefab<Quan>("Quan");
		quan.Num = Number(quan.gameObject, "Num", "DisNum", 1, 0, 0, num, null);
		main.Quan_link = quan;

		ErrorUi error = Prefab<ErrorUi>("ErrorUi");
		error.TimerLink = timer;
		main.ErrorUi_link = error;

		FlyTime fly = Prefab<FlyTime>("FlyTime");
		fly.TimerLink = timer;
		main.FlyTime_link = fly;

		Pausewins pause = Prefab<Pausewins>("Pausewins");
		pause.Resume = Button(pause.gameObject, "Resume", 0, 0.3f);
		pause.Menu = Button(pause.gameObject, "Menu", 0, -0.5f);
		main.Pausewins_link = pause;

		GameOver over = Prefab<GameOver>("GameOver");
		// Here Back gets -0.6 and Menu 0.6, while in LevelCompleted Menu gets -0.6 and Next 0.6.
		over.Back = Button(over.gameObject, "Back", -0.6f, -0.8f);
		over.Menu = Button(over.gameObject, "Menu", 0.6f, -0.8f);
		main.Fail_link = over;

		LevelCompleted done = Prefab<LevelCompleted>("LevelCompleted");
		done.Next = Button(done.gameObject, "Next", 0.6f, -0.8f);
		done.Menu = Button(done.gameObject, "Menu", -0.6f, -0.8f);
		done.star1 = Picture(done.gameObject, "star1", -0.8f, 0.5f);
		done.star2 = Picture(done.gameObject, "star2", 0, 0.6f);
		done.star3 = Picture(done.gameObject, "star3", 0.8f, 0.5f);
		done.LightStar_link = Prefab("LightStar");
		main.Completed_link = done;
		return main;
	}

	/// <summary>One blank picture per level: GameConfig.LevelData's Images_Id 0 to 54.</summary>
	const int GameConfigLevels = 55;

	/// <summary>The rate, thanks and recommended-app popup.</summary>
	public static Popup PopupPrefab()
	{
		Popup popup = Prefab<Popup>("Popup");
		// Titles and Texts keep this order, so Titles[0] is RateTitle and Texts[1] is ThanksText.
		popup.Titles = new GameObject[] { Prefab("RateTitle"), Prefab("Title1"), Prefab("AppTitle") };
		popup.Texts = new GameObject[] { Prefab("RateText"), Prefab("ThanksText") };
		// Buttons[i] is the object named names[i]: 0 is like, 1 nolike, 2 close and 3 view, and
		// each gets a BoxCollider2D. The bound 4 must match both the array and names.
		popup.Buttons = new GameButton[4];
		string[] names = { "like", "nolike", "close", "view" };
		for (int i = 0; i < 4; i++)
		{
			popup.Buttons[i] = Prefab<GameButton>(names[i]);
			popup.Buttons[i].gameObject.AddComponent<BoxCollider2D>();
		}
		popup.Icon = Prefab("Icon");
		return popup;
	}
}
