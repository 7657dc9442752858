/*
 * Boots the game and swaps between the menu, level-select and play views. Start loads
 * configuration, creates the platform bridge once per run, and then shows either the menu or a
 * lock view. GoToPage and BackToPage keep the old view as PreGameView and record the new state.
 * MoveScene then places the new view one Game_Width to the right or left and tweens the camera
 * there. When the tween calls ChangeSceneComplete, the old view is disposed, the new view and the
 * camera snap back to the origin, and the new page gets OnInit.
 */
using UnityEngine;
using System;
using LitJson;
public class GameControl : MonoBehaviour {   

	public enum STATE{
		MENUVIEW=1,
		LEVELVIEW=2,
		MAINVIEW=3,
	}
	
	/// <summary>
	/// Set to the outgoing state on every page change. It starts at 0, which no STATE member uses.
	/// </summary>
	public static int GAME_BEFORE_STATE=0;
	public GameObject AndInterface;
	public GameObject IpInterface;
	public GameObject MenuUiLink;
	public GameObject LevelUiLink;
	public GameObject MainUiLink;
	public GameObject LockUILink;
	public ScreenAdaptation CameraObject;
	public MusicManage Music;
	public SoundManage Sound;
	
	private GameObject PreGameView;
	private GameObject CurGameView;
	
	public IntervalTimer Time_link;
	private IntervalTimer UpdateEventTimer;
	
	public AdS adView_link;
	private AdS adViewObj;


	public static int GAME_STATE;

	private int updateTimes=0;
	
	void Start () {
		GameConfig.init();
 		LevelConfig.init();
 
		// GameData.Init is static, so the interface object and the data load are created only on
		// the first Start; later Starts skip them.
		if(!GameData.Init){
			GameData.Init =true;
			if(GameData.Platform == GameConfig.IPHONE){
				GameObject g = Instantiate(IpInterface) as GameObject;
				GameData.GameInterface =g.GetComponent("IphoneInterface") as IphoneInterface;
				(GameData.GameInterface as IphoneInterface).init();
				GameData.GameInterface.Control = this;
			}else{
				GameObject g = Instantiate(AndInterface) as GameObject;
				GameData.GameInterface =g.GetComponent("AndroidInterface")as AndroidInterface;
				(GameData.GameInterface as AndroidInterface).init();
				GameData.GameInterface.Control = this;
			}

			GameData.InitGameData();
			if(GameData.Platform == GameConfig.IPHONE) (GameData.GameInterface as IphoneInterface).UpdateOnlineConfig();
		}
		CameraObject.init();
		if(GameData.VerifyGame)
		{
			GAME_STATE=(int)STATE.MENUVIEW;
			// With no previous view, MoveScene places the menu directly and does not slide.
			ChangeScene(true,"Come");
		}else
		{
			ShowLockView();
		}
	}
	public void CreateAd(){
	}
	public void ShowLockView(){
		GameObject lock_view = (GameObject)Instantiate(LockUILink);
		lock_view.transform.parent =this.transform ;
	}
	public void ShowAd(){
	}
	public void HideAd(){
	}
	public void ShowInterstitial(){
	}
	private void ChearBeforeScene(){
		if(PreGameView!=null){
 			// Pages are found by component type name, and each concrete page type gets its own
 			// Dispose call.
 			PageInterface page =PreGameView.GetComponent("PageInterface") as PageInterface;
 			
			if(page is MenuPage){
				(page as MenuPage).Dispose();
			}else if(page is LevelPage){
				(page as LevelPage).Dispose();
			}else if(page is MainPage){
				(page as MainPage).Dispose();
			}else{
				page.Dispose();
			}
			PreGameView=null;
		}
	}
	private void InitCurentScene(){
		if(CurGameView!=null){
			PageInterface page =CurGameView.GetComponent("PageInterface") as PageInterface;
			if(page is MenuPage){
				(page as MenuPage).OnInit(this);
			}else if(page is LevelPage){
				(page as LevelPage).OnInit(this);
			}else if(page is MainPage){
 				(page as MainPage).OnInit(this);
			}else{
 				page.Dispose();
			}
		}
	}
	
	private void ChangeScene(bool move,string MoveDirect){
			if(move){
				MoveScene(MoveDirect);
				return;
			}else{
				ChearBeforeScene();
				// Moving the view and the camera back together keeps what is on screen unchanged
				// while restoring the origin layout. The previous view is disposed before OnInit
				// runs.
				CurGameView.transform.position=new Vector3(0,0,0);
				CameraObject.gameObject.transform.position = new Vector3(ScreenAdaptation.SourceX,ScreenAdaptation.SourceY,-10);
				InitCurentScene();
			}
	}
	GameObject getViewLink(int type){
		switch(type){
		case (int)STATE.MENUVIEW:
			return MenuUiLink;
		case (int)STATE.LEVELVIEW:
			return LevelUiLink;
		case (int)STATE.MAINVIEW:
			return MainUiLink;
		}
		// Any value outside STATE yields null.
		return null;
	}
	
	public void ChangeSceneComplete(){
		ChangeScene(false,"Come");
	}
	private void MoveScene(string direct){
		GameObject LinkPrefab = getViewLink(GAME_STATE);
		if(CurGameView==null){
			CurGameView=Instantiate(LinkPrefab) as GameObject;
			CurGameView.transform.parent =this.transform;
 			}
		if(direct.Equals("Come")){
			if(PreGameView==null){
				ChangeScene(false,"Come");
				return;
			}
			// Come places the new view one width to the right and Back one width to the left; the
			// camera slides there in 0.5 s.
			CurGameView.transform.position=new Vector3(CoordinateSystem.Game_Width,0,CurGameView.transform.position.z);
			iTween.MoveTo(CameraObject.gameObject,iTween.Hash("x",ScreenAdaptation.SourceX+CoordinateSystem.Game_Width,
			                                                  "time",0.5f,"oncompletetarget", this.gameObject, "oncomplete", "ChangeSceneComplete"));
		}else if(direct.Equals("Back")){
			CurGameView.transform.position=new Vector3(-CoordinateSystem.Game_Width,0,CurGameView.transform.position.z);
			iTween.MoveTo(CameraObject.gameObject,iTween.Hash("x",ScreenAdaptation.SourceX-CoordinateSystem.Game_Width,
			                                                  "time",0.5f,"oncompletetarget", this.gameObject, "oncomplete", "ChangeSceneComplete"));
		}
	}
	
	void GoToPage(int Page_id){
		PreGameView=CurGameView;
		CurGameView=null;
		GAME_BEFORE_STATE =GAME_STATE;
		GAME_STATE=Page_id;
		ChangeScene(true,"Come");
	}
	void BackToPage(int Page_id){
		PreGameView=CurGameView;
		CurGameView=null;
		GAME_BEFORE_STATE =GAME_STATE;
		GAME_STATE=Page_id;
		ChangeScene(true,"Back");
	}
	public void BackChangePage(string page){
		// Strings other than "level" or "menu" are ignored.
		if(page.Equals("level"))
			BackToPage((int)STATE.LEVELVIEW);
		else if(page.Equals("menu"))
			BackToPage((int)STATE.MENUVIEW);
	}
	public void LevelSelectHandle(int ID){
		Sound.PlaySound(GameConfig.ButtonClip,1,0);
		// The chosen level is stored before the transition begins.
		LevelPage.TmpLevel=ID;
		GoToPage((int)STATE.MAINVIEW);
	}
	public void MenuPlayHandle(){
		GoToPage((int)STATE.LEVELVIEW);
	}
	/// <summary>
	/// Unity calls this on both pause and resume. pauseStatus is not checked, so a save can happen
	/// on each call.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		if(GameData.CanSubmitToServer){
			if(GameData.Platform == GameConfig.IPHONE){
				GameData.SaveDataToServer();
			}
		}
	}
}
