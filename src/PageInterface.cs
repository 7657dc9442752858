/*
 * Base for game pages. It keeps the controller passed to OnInit, applies the music and sound flags
 * from GameData, and runs rating, thank-you and recommended-app popups. PopupObj allows only one
 * popup at a time. Each popup is built from a list of poppara entries, and PopUpCloseHandle acts
 * on the button name, clears the popup and may chain to another.
 */
using System;
using UnityEngine;
using System.Collections;
public class PageInterface:AdapteInterface
{
	public Popup PopUp_link;
	private Popup PopupObj;
	protected bool init = false;
	[HideInInspector]
	public GameControl Control;
	protected string PageName="PageInterface";
	public void OnInit(GameControl game)
	{
		Control = game;
	}
	
	/// <summary>
	/// This applies the stored flag rather than toggling it: true unmutes, false mutes.
	/// </summary>
	public void MusicSelectHandle()
	{
		if (GameData.music) {
			Control.Music.UnMute();
		}else{
			Control.Music.Mute();
		}
	}
	public void SoundSelectHandle()
	{
		if (GameData.sound) {
			Control.Sound.UnMute();
		}else{
			Control.Sound.Mute();
		}
	}

	public void ShowPopUpRate(bool Show)
	{

		if (GameData.IsDebug) {
			print ("ShowPopUpRate============"+GameData.RateAppId+"===="+GameData.Rated+"===="+GameData.tuijian_Rate);
		}
		if (GameData.Platform != GameConfig.IPHONE) {
						return;
				}
				// A popup that is still open blocks new ones until PopUpCloseHandle clears it.
				if (PopupObj != null) {
						return;
				}
				// Show forces the prompt; otherwise it needs a logTime of at least 2 and a roll
				// below tuijian_Rate. Random.Range(0, 10) gives 0 to 9, so a rate of 3 passes on
				// rolls 0, 1 and 2, three times in ten.
				if (!Show) {
						if (GameData.logTime<2){
								return;
						}
						int RandNum = UnityEngine.Random.Range (0, 10);
						if (RandNum >= GameData.tuijian_Rate) {
								return;
						}		
				}
				// Nothing is shown without a rating app id, or once the player has answered.
				if (GameData.RateAppId.Equals (string.Empty) || (GameData.Rated == 1)) {
						return;
				}
				PopupObj = (Popup)Instantiate (PopUp_link);
				PopupObj.transform.parent = transform;		
				ArrayList AryPopup = new ArrayList ();
				// Each entry's type and title_id select what it shows, and the ButtonName values
				// are the ones PopUpCloseHandle tests for.
				poppara title = new poppara ();
				title.type = 0;
				title.title_id = 0;
				AryPopup.Add (title);
				
				poppara text = new poppara ();
				text.type = 1;
				text.title_id = 0;
				AryPopup.Add (text);
				
				poppara like = new poppara ();
				like.type = 2;
				like.title_id = 0;
				like.ButtonName = "like";
				AryPopup.Add (like);
				
				poppara noLike = new poppara ();
				noLike.type = 2;
				noLike.title_id = 1;
				noLike.ButtonName = "nolike";
				AryPopup.Add (noLike);
				
				poppara close = new poppara ();
				close.type = 3;
				close.title_id = 2;
				close.ButtonName = "close";
				AryPopup.Add (close);
				
				PopupObj.Game = this;
				PopupObj.init (AryPopup);

	}

	//弹出
	public void ShowThanksPop()
	{
		if (PopupObj != null) {
			return;
		}
		PopupObj = (Popup)Instantiate (PopUp_link);
		PopupObj.transform.parent = transform;		
		ArrayList AryPopup = new ArrayList ();
		poppara title = new poppara ();
		title.type = 0;
		title.title_id = 0;
		AryPopup.Add (title);
		
		poppara text = new poppara ();
		text.type = 1;
		text.title_id = 1;
		AryPopup.Add (text);
		
		poppara close = new poppara ();
		close.type = 3;
		close.title_id = 2;
		close.ButtonName = "close";
		AryPopup.Add (close);
		
			PopupObj.Game = this;
			PopupObj.init (AryPopup);
	}
	public void PopUpCloseHandle(string ButtonName)
	{
			// PopupObj is cleared first, because ShowThanksPop returns early while it is set.
			PopupObj.Dispose();
			PopupObj = null;
			if (ButtonName.Equals("like")) {
				// Both answers store Rated in PlayerPrefs, which stops ShowPopUpRate from showing
				// again.
				GameData.Rated = 1;
				PlayerPrefs.SetInt("Rated",1);
				((IphoneInterface)GameData.GameInterface).OpenRatePage();
			}else if (ButtonName.Equals("nolike")) {
				GameData.Rated = 1;
				PlayerPrefs.SetInt("Rated",1);
				ShowThanksPop();
			}else if (ButtonName.Equals("view")) {
				// This marks the recommended app as viewed; showTuijianApp checks the same key.
				string key = GameData.tujian_appId + "_tui";
				PlayerPrefs.SetInt(key,1);
				((IphoneInterface)GameData.GameInterface).OpenTuijianPage();

			}else if (ButtonName.Equals("close")) {
			}
	}

	public void showTuijianApp(bool Show)
	{

		if (GameData.IsDebug) {
			print ("showTuijianApp============"+GameData.logTime+"===="+GameData.tuijian_Rate+"====="+GameData.tujian_appId);
		}
		if (GameData.Platform != GameConfig.IPHONE) {
						return;
				}
				if (PopupObj != null) {
						return;
				}
				// Unless forced, this needs a logTime of at least 3 and the same roll under
				// tuijian_Rate.
				if (!Show) {
						if (GameData.logTime < 3) {
								return;
						}
						int RandNum = UnityEngine.Random.Range (0, 10);
						if (RandNum >= GameData.tuijian_Rate) {
								return;
						}		
				}
				if (GameData.tujian_icon.Equals (string.Empty) || GameData.tujian_appId.Equals (string.Empty)) {
						return;
				}
				if (GameData.IsDebug) {
						print ("showTuijianApp=============");
				}
				string key = GameData.tujian_appId + "_tui";
				// PlayerPrefs.GetInt returns 0 for a missing key, so only an app already marked as
				// viewed is skipped.
				int have = PlayerPrefs.GetInt (key);
				if (have == 1) {
						return;
				}
				PopupObj = (Popup)Instantiate (PopUp_link);
				PopupObj.transform.parent = transform;
				ArrayList AryPopup = new ArrayList ();
				poppara title = new poppara ();
				title.type = 0;
				title.title_id = 2;
				AryPopup.Add (title);
		
				poppara icon = new poppara ();
				icon.type = 4;
				AryPopup.Add (icon);
		
				poppara view = new poppara ();
				view.type = 2;
				view.title_id = 3;
				view.ButtonName = "view";
				AryPopup.Add (view);
		
				poppara close = new poppara ();
				close.type = 3;
				close.title_id = 2;
				close.ButtonName = "close";
				AryPopup.Add (close);
		
		
				PopupObj.Game = this;
				PopupObj.init (AryPopup);
		
	}
	public void Dispose()
	{
		// Control is dropped before the page's GameObject is destroyed.
		Control = null;
		Destroy (gameObject);
	}
}
