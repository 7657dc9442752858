/*
 * Builds and scrolls the level-select map one page at a time. Each page covers a contiguous range
 * of level ids from LevelConfig.map. flipPage builds the page's thumbnails and road points under a
 * fresh container inside roadParent, then either finishes at once or slides roadParent by one
 * screen width before ChangePageComplete destroys the old page. A marker icon sits on the current
 * level or, after a one-step advance, starts on the previous level and walks the road to the
 * current one. flipReady stays false from the start of a flip until the slide and any walk end.
 */
using System;
using System.Collections;
using UnityEngine;

public class LevelPage : PageInterface
{
	public GameObject empty_link;
	public LevelSelectThume selectThume_link;
	public SelectPointBase selectPoint_link;
	public LevelIcon YouIcon_link;
	public GameObject PageLock_link;
	public GameButton flipPrev;
	public GameButton flipNext;
	public GameButton LevelMenu;
	public static int TmpLevel = 1;
	public static string TmpLevelName = string.Empty;
	private LevelIcon YouIconObject;
	private GameObject roadParent;
	private GameObject curentpageObject;
	private GameObject beforepageObject;
	private ArrayList SelectObj_ary;
	private ArrayList BeforeSelectObj_ary;
	private bool nextEnable;
	private bool prevEnable;
	private bool flipReady;
	private bool faceShow;
	private float map_chax;
	private float map_chay;
	public GameObject juan_left;
	public GameObject juan_Right;
	private float TopMenu_y=2.06f;
	private int map_id=-1;//当前地形
	private int start_id=-1;//本关卡起始Id
	private int end_id=-1;//本关卡终止Id
	private int before_pos=-1;
	private int current_pos=-1;
	private void Start()
	{
		if(GameData.IsDebug)
		{
		}
		// Listeners fire on mouse-up. The flip buttons stay hidden here; Init shows them, and
		// flipPage then sets them from the page range.
		flipPrev.addEventListener (Event.EVENT_MOUSE_UP, PrevPageHandle);
		flipNext.addEventListener (Event.EVENT_MOUSE_UP, NextPageHandle);
		LevelMenu.addEventListener (Event.EVENT_MOUSE_UP, levelMenuHandle);
		// The two groups of side controls get clip_width with opposite signs. ScreenAdaptation
		// sets clip_width to half the design width cropped away, in scene units.
		MoveBx(flipNext.transform, -ScreenAdaptation.clip_width);
		MoveBx(flipPrev.transform, ScreenAdaptation.clip_width);
		MoveBx(LevelMenu.transform, ScreenAdaptation.clip_width);
		MoveBx(juan_left.transform, ScreenAdaptation.clip_width);
		MoveBx(juan_Right.transform, -ScreenAdaptation.clip_width);
		flipPrev.gameObject.SetActive(false);
		flipNext.gameObject.SetActive(false);
	}
	
	public void MoreHandle ()
	{
		Control.Sound.PlaySound(GameConfig.ButtonClip);
		GameData.ShowMoreGame();
	}
	public void PrevPageHandle ()
	{
		Control.Sound.PlaySound(GameConfig.ButtonClip,0.5f);
		PrevPage();
	}
	public void NextPageHandle()
	{
		Control.Sound.PlaySound(GameConfig.ButtonClip,0.5f);
		NextPage ();
	}
	public void levelMenuHandle()
	{
		Control.Sound.PlaySound(GameConfig.ButtonClip,0.5f);
		Control.BackChangePage("menu");
	}
	public void OnInit (GameControl game)
	{
		// The init flag turns repeat calls into no-ops, so the road container, marker and first
		// page are built only once.
		if (!init) {
			init = true;
			// Must run before Init, since flipPage hands Control to every thumbnail and road point
			// it creates.
			base.OnInit (game);
			PageName = "LevelPage";
			Init ();
		}
	}
	
	private void Init ()
	{
		// roadParent holds the pages and the marker, so a single tween slides them all together.
		roadParent = (GameObject)Instantiate (empty_link);
		roadParent.transform.parent = transform;
		roadParent.name = "roadParent";
		flipPrev.gameObject.SetActive(true);
		flipNext.gameObject.SetActive(true);
		// The marker starts hidden; flipPage shows it only on the page where it belongs.
		YouIconObject = (LevelIcon)Instantiate (YouIcon_link);
		YouIconObject.transform.parent = roadParent.transform;
		YouIconObject.gameObject.SetActive(false);
		flipPage ("init");
	}
	private void flipPage (string type)
	{
		// Further flips are blocked until ChangePageComplete or MoveYouIconComplete sets this back
		// to true.
		flipReady = false;
		// The outgoing page and its points move into the before fields so they survive the slide,
		// and ChangePageComplete destroys them afterwards.
		beforepageObject = curentpageObject;
		curentpageObject = null;
		BeforeSelectObj_ary = SelectObj_ary;
		SelectObj_ary = null;
		curentpageObject = (GameObject)Instantiate (empty_link);
		curentpageObject.transform.parent = roadParent.transform;
		SelectObj_ary = new ArrayList ();
		string tmp = string.Empty;
		if (type.Equals ("init")) {
			tmp = getMapInfo (LevelConfig.current_level);
		} else if (type.Equals ("next")) {
			// A forward flip places the new page one screen width to the right and starts it at
			// the level after the current last one. The backward case mirrors this on the left.
			curentpageObject.transform.position = new Vector3 (CoordinateSystem.Game_Width, 0, 0);
			tmp = getMapInfo (end_id + 1);
		} else if (type.Equals ("prev")) {
			tmp = getMapInfo (start_id - 1);
			curentpageObject.transform.position = new Vector3 (-CoordinateSystem.Game_Width, 0, 0);
		}
		// getMapInfo returns the map index, the first level id and the last level id, joined by
		// bars.
		string[] AryString = tmp.Split ('|');
		map_id = int.Parse (AryString [0]);
		start_id = int.Parse (AryString [1]);
		end_id = int.Parse (AryString [2]);
		if(map_id==0)
		{
			map_chax=0;
			map_chay=0;
		}
		// Flipping back needs levels before start_id; flipping forward needs levels past end_id,
		// up to total_level.
		prevEnable = start_id > 1 ? true : false;
		nextEnable = end_id < LevelConfig.total_level ? true : false;
		// Each entry of a map page is one level, given as a bar-separated list of x,y pairs in
		// Flash coordinates. The first pair is the level's thumbnail and the rest are road points
		// leading on from it.
		ArrayList tmpAry = LevelConfig.map [map_id] as ArrayList;
		int ColumnNum = tmpAry.Count;
		for (int i = 0; i !=ColumnNum; i++) {
			// Entries map to levels by position, so entry i is level start_id + i; entries past
			// total_level are skipped.
			int levelId = start_id + i;
			if (levelId <= LevelConfig.total_level) {
				string tmpString = (string)tmpAry [i];
				string[] stringAry = tmpString.Split ('|');
				for (int j = 0; j < stringAry.Length; j+=2) {
					float x = float.Parse (stringAry [j]);
					float y = float.Parse (stringAry [j + 1]);
					if (j == 0) {
						LevelSelectThume tmpSelectPoint = (LevelSelectThume)Instantiate (selectThume_link);
						tmpSelectPoint.transform.parent = curentpageObject.transform;
						// Flash coordinates are converted to Unity units and then shifted by the
						// map offset scaled by 100.
						tmpSelectPoint.SetLocalPostion (CoordinateSystem.FlashXToUnityX (x) - map_chax * 100, CoordinateSystem.FlashYToUnityY (y) - map_chay * 100);
						tmpSelectPoint.Game = Control;
						tmpSelectPoint.init (levelId);
						SelectObj_ary.Add (tmpSelectPoint);
						// First marker case: the player has just advanced by one level, and both
						// that previous level and the current one are on this page. The marker
						// sits on the previous thumbnail, and before_pos records that thumbnail's
						// 1-based count in SelectObj_ary for the walk.
						if (!faceShow && LevelConfig.before_level != -1 && levelId == LevelConfig.before_level
						    && LevelConfig.current_level - LevelConfig.before_level == 1
						    && LevelConfig.current_level >= start_id && LevelConfig.current_level <= end_id) {
							faceShow = true;
							before_pos = SelectObj_ary.Count;
							YouIconObject.gameObject.SetActive(true);
							YouIconObject.transform.localPosition = new Vector3 (tmpSelectPoint.transform.position.x, tmpSelectPoint.transform.position.y + 0.4f, 0f);
						} else if (!faceShow && levelId == LevelConfig.current_level) 
						{
							// Second case: the current level was not reached by a one-step
							// advance, or the previous level is on another page. The marker goes
							// straight onto the current thumbnail, and since before_pos stays -1,
							// no walk follows.
							if(LevelConfig.current_level - LevelConfig.before_level!=1 ||
							   (LevelConfig.current_level - LevelConfig.before_level==1 && (LevelConfig.before_level < start_id || LevelConfig.before_level > end_id)))
							{
								faceShow = true;
								YouIconObject.gameObject.SetActive(true);
								YouIconObject.transform.localPosition = new Vector3 (tmpSelectPoint.transform.position.x, tmpSelectPoint.transform.position.y + 0.4f, 0f);
							}
						}
						if(levelId==LevelConfig.current_level)
						{
							// This is the 1-based count of the current level's thumbnail, which is
							// where the marker's walk ends.
							current_pos=SelectObj_ary.Count;
						}
						// The last level's road points are skipped, since no level follows them.
						if (levelId == LevelConfig.total_level && i < ColumnNum)
							break;
					} else {
						SelectPointBase tmpSelectPoint = (SelectPointBase)Instantiate (selectPoint_link);
						tmpSelectPoint.transform.parent = curentpageObject.transform;
						tmpSelectPoint.SetLocalPostion (CoordinateSystem.FlashXToUnityX (x) - map_chax * 100, CoordinateSystem.FlashYToUnityY (y) - map_chay * 100);
						tmpSelectPoint.Game = Control;
						// Road points take the next level's id, so a road segment shows as
						// unlocked once the level it leads to is unlocked.
						tmpSelectPoint.init (levelId+1);
						SelectObj_ary.Add (tmpSelectPoint);
					}						
				}		
			}
		}
		flipPrev.gameObject.SetActive(prevEnable);
		flipNext.gameObject.SetActive(nextEnable);
		// A page whose first level is still locked gets a lock overlay, set to world z = -2 so it
		// sits in front of the page.
		if (start_id > LevelConfig.unlock_level) {
			GameObject lockObj = (GameObject)Instantiate (PageLock_link);
			lockObj.transform.parent = curentpageObject.transform;
			lockObj.transform.localPosition = new Vector3 (0f, 0f,  lockObj.transform.localPosition.z);
			lockObj.transform.position=new Vector3(lockObj.transform.position.x,lockObj.transform.position.y,-2);
		}
		if (type.Equals ("init")) {
			ChangePageComplete ();
		} else if (type.Equals ("next")) {			
			// Sliding roadParent by one width brings the new page to x = 0 and carries the old one
			// off screen. ChangePageComplete runs when the 0.5 s tween ends.
			iTween.MoveTo (roadParent.gameObject, iTween.Hash("x", -CoordinateSystem.Game_Width, "time", 0.5f, "oncompletetarget", 
																				  this.gameObject,"oncomplete","ChangePageComplete"));
		} else if (type.Equals ("prev")) {
			iTween.MoveTo (roadParent.gameObject, iTween.Hash("x", CoordinateSystem.Game_Width, "time", 0.5f, "oncompletetarget", 
																				  this.gameObject,"oncomplete","ChangePageComplete"));
		}
	}
	public void ChangePageComplete()
	{
		if (BeforeSelectObj_ary != null) {
			for (int i = 0; i < BeforeSelectObj_ary.Count; i++) {
				// Thumbnails are cast before Dispose because neither Dispose is virtual. The cast
				// picks LevelSelectThume's version, which also removes its enter-frame callback.
				SelectPointBase tmpObj = BeforeSelectObj_ary [i] as SelectPointBase;
				if (tmpObj is LevelSelectThume) 
				{
					(tmpObj as LevelSelectThume).Dispose ();
				} else {
					tmpObj.Dispose ();
				}
			}			
		}
		BeforeSelectObj_ary = null;
		if (beforepageObject != null) {
			Destroy (beforepageObject.gameObject);
			beforepageObject = null;
		}
		// The marker's world position is saved first, because resetting roadParent, its parent, to
		// the origin would move it.
		Vector3 tmpPos=new Vector3(YouIconObject.transform.position.x,YouIconObject.transform.position.y,YouIconObject.transform.position.z);
		roadParent.transform.position = new Vector3 (0, 0, 0);
		curentpageObject.transform.position = new Vector3 (0, 0, 0);
		if(YouIconObject.gameObject.activeSelf)
		{
			YouIconObject.transform.position=tmpPos;
		}
		if(!faceShow) 
		{
			YouIconObject.gameObject.SetActive(false);
		}
		// before_pos and current_pos are 1-based counts, so the walk covers list indexes
		// before_pos-1 to current_pos-1. For example, a previous thumbnail at count 4, then two
		// road points, then the current thumbnail at count 7 gives 7-4+1 = 4 path points, indexes
		// 3 to 6.
		if (before_pos != -1 && current_pos != -1 && faceShow) {
			Vector3[] pathArray=new Vector3[current_pos - before_pos+1];
			int pathIndex=0;
			for(int i=before_pos-1;i<current_pos;i++)
			{
				SelectPointBase tmp=SelectObj_ary[i] as SelectPointBase;
				pathArray[pathIndex]=new Vector3(tmp.transform.position.x,tmp.transform.position.y+0.4f,0f);
				pathIndex++;
            }
			YouIconObject.gameObject.transform.position=new Vector3(pathArray[0].x,pathArray[0].y,pathArray[0].z);
			// The walk starts after 1 s at speed 2, and flipReady stays false until
			// MoveYouIconComplete.
			iTween.MoveTo(YouIconObject.gameObject,iTween.Hash("path",pathArray,"speed",2f,"delay",1f,"onstarttarget", this.gameObject, "onstart", "MoveYouIconStart",
			                                                   "oncompletetarget",this.gameObject,"oncomplete","MoveYouIconComplete"));
		} else {
			// With no walk to play, state is reset here and flipping is allowed again.
			before_pos = -1;
			current_pos = -1;
			flipReady = true;
			faceShow = false;
		}
	}
	public void MoveYouIconStart()
	{
		YouIconObject.SetLightGone(true);
	}
	public void MoveYouIconComplete()
	{
		before_pos = -1;
		current_pos = -1;
		faceShow = false;
		flipReady = true;
		YouIconObject.SetLightGone(false);
		// Recording the current level as the previous one keeps the walk from replaying on the
		// next visit.
		LevelConfig.before_level = LevelConfig.current_level;
	}
	public void NextPage()
	{
		// flipReady rejects taps during a slide or a marker walk; nextEnable and prevEnable stop
		// flips past either end of the level range.
		if (flipReady && nextEnable) {
			flipPage ("next");
		}
	}
	public void PrevPage()
	{
		if (flipReady && prevEnable) {
			flipPage ("prev");
		}
	}

	private string getMapInfo(int level)
	{
		// Pages are laid end to end: each range starts one after the previous end and spans that
		// page's entry count. For example, page sizes 10 and 12 give ranges 1–10 and 11–22, so
		// level 15 returns "1|11|22". If no page holds the level, the map id stays -1 and the ids
		// are those of the last page.
		int mapId = -1;
		int startId = 0;
		int endId = 0;
		for (int i = 0,m=LevelConfig.map.Count; i != m; i++) 
		{
			ArrayList tmpAry=LevelConfig.map[i] as ArrayList;
			startId=endId+1;
			endId=startId+tmpAry.Count-1;
			if(level >= startId && level <= endId)
			{
				mapId=i;
				break;
			}
		}
		return mapId+"|"+startId+"|"+endId;
	}

	public string Get2AryObj (ArrayList tmpAry, int rowIndex, int colIndex)
	{
		// The cell is turned into a string by concatenation, so a null cell yields an empty
		// string.
		ArrayList tmpColumnAry = tmpAry [rowIndex] as ArrayList;
		return tmpColumnAry [colIndex] + string.Empty;
	}

	public void Dispose ()
	{
		// The outgoing page's points and the current page's points are both released, then the
		// marker and the button listeners, before the base class drops Control.
		if (BeforeSelectObj_ary != null) {
			for (int i = 0; i < BeforeSelectObj_ary.Count; i++) {
				SelectPointBase tmpObj = BeforeSelectObj_ary [i] as SelectPointBase;
				if (tmpObj is LevelSelectThume) 
				{
					(tmpObj as LevelSelectThume).Dispose ();
				} else {
					tmpObj.Dispose ();
				}
			}			
		}
		BeforeSelectObj_ary = null;

		if (SelectObj_ary != null) {
			for (int i = 0; i < SelectObj_ary.Count; i++) {
				SelectPointBase tmpObj = SelectObj_ary [i] as SelectPointBase;
				if (tmpObj is LevelSelectThume) 
				{
					(tmpObj as LevelSelectThume).Dispose ();
				} else {
					tmpObj.Dispose ();
				}
			}			
		}
		SelectObj_ary = null;
		if (YouIconObject != null) {
			YouIconObject.Dispose ();
			YouIconObject = null;
		}
		flipPrev.removeEventListener (Event.EVENT_MOUSE_UP, PrevPageHandle);
		flipNext.removeEventListener (Event.EVENT_MOUSE_UP, NextPageHandle);
		LevelMenu.removeEventListener (Event.EVENT_MOUSE_UP, levelMenuHandle);
		base.Dispose ();
		Destroy (gameObject);
	}	

}
