/*
 * Connects the game to iOS. It calls native functions linked into the app, creates a GameCenter
 * object for leaderboard submission and display, and sends requests to a web server from
 * coroutines. Server replies are JSON parsed with LitJson, and their values are copied into
 * GameData statics and saved to PlayerPrefs so they last between launches. Most paths check
 * GameData.IsDebug: when it is set, native calls are skipped and some paths print instead. init
 * must run before the Game Center methods do anything, and the online-config request reports its
 * outcome through an Event_UpdateComplete dispatch.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using UnityEngine;
using LitJson;

public class IphoneInterface : PhoneInterface {
    /// <summary>
    /// init clones this object; the clone, not this field, receives all Game Center calls.
    /// </summary>
    public GameCenter GameCenter_link;
    /// <summary>
    /// Stays null until init runs. The submit and leaderboard methods check it and do nothing while
    /// it is null.
    /// </summary>
    private GameCenter GameCenterObj;
    
    /// <summary>
    /// "__Internal" binds these externs to native code statically linked into the iOS build. Where
    /// that code is absent a call fails, so the IsDebug checks keep them from running in debug
    /// setups.
    /// </summary>
    [DllImport("__Internal")]
    extern static private void _startup ();
    
    [DllImport("__Internal")]
    extern static private void _ShowWainingBox (string strTitle, string strText);
    
    [DllImport("__Internal")]
    extern static private void _openAppaleShop (string appid);
    
    [DllImport("__Internal")]
    extern static private void _showAllAppaleShop (string developName);
    
    [DllImport("__Internal")]
    extern static private void _goToAppStoreRate (string appId);
    
    public IphoneInterface () {
    }

    /// <summary>
    /// Native startup is skipped in debug, but the GameCenter clone is always created. It is
    /// parented under this transform, so destroying this object also destroys the clone.
    /// </summary>
    public void init () {
    if (!GameData.IsDebug) {
            _startup ();
    }
    
        GameCenterObj = (GameCenter)GameObject.Instantiate(GameCenter_link);
        GameCenterObj.transform.parent = transform;
    }
   
    /// <summary>
    /// Submits only a nonzero local high score that beats the last submitted one. For example, high
    /// score 500 with SubmitHighScore 300 records 500 and submits it; a second call finds 500 &gt;
    /// 500 false and does nothing. Unlike SubmitHighScore, this also sets CanSubmitToServer.
    /// </summary>
    public void SubmitScoreAuto () {
        int temp_score = GameData.getHighScore ();
      if (GameCenterObj != null && temp_score != 0 && temp_score > GameData.SubmitHighScore)
      {
            GameData.SubmitHighScore = temp_score;
            GameData.CanSubmitToServer = true;
            // In debug the recorded value and the flag still change, so later calls treat the
            // score as submitted even though Game Center never got it.
            if (!GameData.IsDebug) {
                GameCenterObj.SubmitScore (temp_score);
            }
        }
    }
    
    public void SubmitHighScore () {
        int temp_score = GameData.getHighScore ();
      if (GameCenterObj != null && temp_score != 0 && temp_score > GameData.SubmitHighScore)
      {
            GameData.SubmitHighScore = temp_score;
            if (!GameData.IsDebug) {
                GameCenterObj.SubmitScore (temp_score);
            }
        }
    }
    
    public void OpenRatePage () {
      // The id must be longer than five characters, so a five-character id is ignored. Equals is
      // called on the field itself, so the field must hold a string.
      if (!GameData.RateAppId.Equals (string.Empty) && GameData.RateAppId.Length > 5)
      {
          // Debug only prints a marker, and the store call runs only outside debug, so exactly one
          // of the two branches acts.
          if (GameData.IsDebug) {
                print ("OpenRatePage");
            }
            
            if (!GameData.IsDebug) {
                _goToAppStoreRate(GameData.RateAppId);
            }
        }
    }
    
    public void OpenTuijianPage () {
      // Uses the same length rule as OpenRatePage, applied to tujian_appId, which GET_UPDATE fills
      // from the server's TuiAppId.
      if (!GameData.tujian_appId.Equals (string.Empty) && GameData.tujian_appId.Length > 5)
      {
          if (GameData.IsDebug) {
                print ("OpenTuijianPage");
            }
            
            if (!GameData.IsDebug) {
                _openAppaleShop(GameData.tujian_appId);
            }
        }
    }
        
    public void ShowLeaderBoard () {
        if (GameCenterObj != null) {
            GameCenterObj.ShowLeaderboard ();
        }
    }
    
    public void ShowMoreGame()
    {
        if (GameData.IsDebug) {
            print ("ShowMoreGame");
        }
        
        if (!GameData.IsDebug) {
            _showAllAppaleShop("test");
        }
    }
    
    /// <summary>
    /// Both save methods only print the given string; nothing is stored.
    /// </summary>
    public void SaveScoreData (string data) {
        print (data);
    }
    
    public void SaveStarData (string data) {
        print (data);
    }
    
    public void RequestGameData () {
        // Runs GET as a coroutine on this component, so the request goes on across frames and
        // stops if the object is deactivated or destroyed.
        StartCoroutine (GET ());
    }
    
    private IEnumerator GET () {
        string url = GameData.ServerHost + "app_request.php?";
        // Only PName passes through EscapeDataString; the other values are put into the query as
        // raw text.
        url += "appId=" + GameData.appId + "&phoneType=iphone&phoneId=" + GameData.Phone_UUID + "&Ratio=" + GameData.PhoneRatio + "&PName=" + System.Uri.EscapeDataString(GameData.Phone_Name);
        
        if (GameData.IsDebug) {
            print ("===RequestGameData===================================" + url);
        }
        WWW getData = new WWW (url);
        
        // Suspends until the WWW request finishes, then resumes on a later frame with error or
        // text filled in.
        yield return getData;
        
        // A transport error or an empty body ends the coroutine without changing GameData and
        // without telling any caller.
        if (getData.error != null) {
            
            if (GameData.IsDebug) {
                print ("error :" + getData.error);
            }
            
            yield break;
        } else if (getData.text == string.Empty) {
            
            if (GameData.IsDebug) {
                print ("error============================");
            }
            yield break;
        } else {
            
            string JsonStr = getData.text;
            if (GameData.IsDebug) {
                print (JsonStr);
            }
            JsonData data = JsonMapper.ToObject (JsonStr);
            string state = (string)data ["state"];
            
            //****************setting******************         
            if (JsonStr.Contains ("iosid")) {
                string tmp_AppId = (string)data ["iosid"];
                if (GameData.RateAppId != tmp_AppId) {
                    GameData.RateAppId = tmp_AppId;
              PlayerPrefs.SetString ("RateAppId", GameData.RateAppId);
                    if (GameData.IsDebug) {
                        print ("RateAppId==" + GameData.RateAppId);
                    }
                }
            }
            
            if (state.Equals ("success")) {
                // Only type 2 is acted on here; types 1 and 3 fall through with no effect.
                int type = (int)data ["type"];
                if (type == 1) {
                    
                }else if (type == 2) {
                    
                  string gcHiScore = (string)data ["score"];
                  int score_tmp = 0;
                  // If parsing fails, score_tmp stays 0, so the high-score update below is
                  // skipped, but the level strings are still loaded.
                  if (!Int32.TryParse(gcHiScore, out score_tmp))
                  {
                      print("error==============");
                  }
                    
                  if (score_tmp > 0) {
                    
                    // SubmitHighScore is only ever raised here. For example, a server score of 400
                    // against 600 leaves it at 600, yet saveHighSore still gets 400.
                    if (score_tmp > GameData.SubmitHighScore) {
                          GameData.SubmitHighScore = score_tmp;
                        }
                      GameData.saveHighSore(score_tmp, false);
                    }
                    
                    // Both loads run whenever type is 2, even when the score is zero or cannot be
                    // parsed.
                    GameData.LoadGameData("score", (string)data ["LevelScoreString"]);
                  GameData.LoadGameData("star", (string)data ["LevelStarString"]);
                    
                } else if (type == 3) {
                    
                }
                
            } else if (state.Equals ("error")) {
                // Every error type ends the coroutine, and type 4 reaches the end anyway, so these
                // branches differ only in their labels.
                int error_type = (int)data ["error_type"];
                if (error_type == 1) {
                    //找不到应用
                    yield break;
                } else if (error_type == 2) {
                    //没有排行榜数据
                    yield break;
                    
                } else if (error_type == 3) {
                    //服务器错误
                    yield break;
                } else if (error_type == 4) {
                    //应用已停止服务
                }
            }
        }
    }
    
    /// <summary>
    /// The caller gets no result back; the reply can only change RateAppId.
    /// </summary>
    public void SaveLeveStarAndScore (int score, string stardata, string scoredata) {
        StartCoroutine (PostLeveStarAndScore (score, stardata, scoredata));
    }
    
    private IEnumerator PostLeveStarAndScore (int score, string stardata, string scoredata) {
        string url = GameData.ServerHost + "app_request.php";
        // Sent as a form POST, so the level strings go in the request body, where WWWForm encodes
        // them, unlike the query string built in GET.
        WWWForm form = new WWWForm ();
        
        
        form.AddField ("appId", GameData.appId);
        form.AddField ("phoneType", "iphone");
        form.AddField ("phoneId", GameData.Phone_UUID);
        form.AddField ("score", score);
        form.AddField ("lStarString", stardata);
        form.AddField ("lScoreString", scoredata);
        form.AddField ("Ratio", GameData.PhoneRatio);
        form.AddField ("PName", GameData.Phone_Name);
        WWW getData = new WWW (url, form);
        
        yield return getData;
        
        if (getData.error != null) {
            
            yield break;
        } else {
            
            if (getData.text == string.Empty) {
                
                yield break;
            }
            string JsonStr = getData.text;
            
            // The body is parsed before the debug print, so JSON that fails to parse stops the
            // coroutine before the raw text is logged.
            JsonData data = JsonMapper.ToObject (JsonStr);
            string state = (string)data ["state"];
            
            if (GameData.IsDebug) {
                print (JsonStr);
            }
            //****************setting******************         
            if (JsonStr.Contains ("iosid")) {
                string tmp_AppId = (string)data ["iosid"];
                if (GameData.RateAppId != tmp_AppId) {
                    GameData.RateAppId = tmp_AppId;
              PlayerPrefs.SetString ("RateAppId", GameData.RateAppId);
                    if (GameData.IsDebug) {
                        print ("RateAppId=PostLeveStarAndScore=" + GameData.RateAppId);
                    }
                }
            }
            
            // Every success and error branch here is empty or just ends the coroutine; only the
            // iosid handling above changes state.
            if (state.Equals ("success")) {
                int type = (int)data ["type"];
                if (type == 1) {
                    
                } else if (type == 2) {
                    //更新成功
                    
                } else if (type == 3) {
                    
                }
                
            } else if (state.Equals ("error")) {
                int error_type = (int)data ["error_type"];
                if (error_type == 1) {
                    
                    yield break;
                    
                } else if (error_type == 2) {
                    
                    yield break;
                    
                } else if (error_type == 3) {
                    
                    yield break;
                } else if (error_type == 4) {
                    
                }
                
            }
            
        }
    }
    
    /// <summary>
    /// The three ad methods pass straight through to static Control calls, with no debug or
    /// platform check.
    /// </summary>
    public void HideAd () {
        Control.HideAd ();
    }
    
    public void ShowAd () {

        Control.ShowAd ();
    }
    
    public void ShowInterstitial () {
        Control.ShowInterstitial ();
    }
    
    public void UpdateOnlineConfig () {
        StartCoroutine (GET_UPDATE ());
    }
    
    /// <summary>
    /// Unlike GET, this coroutine reports network failure, an empty body, success and error replies
    /// through Event_UpdateComplete, so listeners can carry on.
    /// </summary>
    private IEnumerator GET_UPDATE () {
        string url = GameData.ServerHost + "app_update.php?";
        // Debug builds send ver=0 in place of the stored updateVersion.
        if (GameData.IsDebug) {
            url += "appId=" + GameData.appId + "&phoneType=iphone&phoneId=" + GameData.Phone_UUID + "&ver=0";
        } else {
            url += "appId=" + GameData.appId + "&phoneType=iphone&phoneId=" + GameData.Phone_UUID + "&ver=" + GameData.updateVersion;
        }
        
        if (GameData.IsDebug) {
            print(url);
        }
        WWW getData = new WWW (url);
        
        yield return getData;
        
        // Network failure and an empty body both dispatch an "error" event with code 1, the same
        // code a server error reply of type 1 carries.
        if (getData.error != null) {
            
            if (GameData.IsDebug) {
                print ("error :" + getData.error);
            }
            UpdateEvent temp_data = new UpdateEvent ("error", 1);
            dispatch ("Event_UpdateComplete", temp_data);
            
            yield break;
        } else if (getData.text == string.Empty) {
            
            if (GameData.IsDebug) {
                print ("error============================");
            }
            UpdateEvent temp_data = new UpdateEvent ("error", 1);
            dispatch ("Event_UpdateComplete", temp_data);
            yield break;
        } else {
            
            
            if (GameData.IsDebug) {
                print (getData.text);
            }
            string JsonStr = getData.text;
            JsonData data = JsonMapper.ToObject (JsonStr);
            string state = (string)data ["state"];
            
            if (state.Equals ("success")) {
                int type = (int)data ["type"];
                // Only type 1 changes settings, yet the success event below is dispatched for
                // every type.
                if (type == 1) {
                    GameData.updateVersion = (int)data ["updateVer"];
                    PlayerPrefs.SetInt("updateVersion", GameData.updateVersion);
                    
                    // Submit_Cha is stored only when it is positive, so zero or a negative value
                    // keeps the previous update_time_cha.
                    int submit_cha = (int)data ["Submit_Cha"];
                    if ( submit_cha > 0) {
                      GameData.update_time_cha = submit_cha;
                      // Some PlayerPrefs keys differ from their field names (update_time_cha uses
                      // "updateTimeCha", IAd_Show "IAdShow", IAd_Unit "IAdUnit"), so code that
                      // loads them must use these exact keys.
                      PlayerPrefs.SetInt("updateTimeCha", GameData.update_time_cha);
                    }
                    
                    
                    int inAdShow = (int)data["InAdShow"];
                    if (inAdShow != GameData.InAdShow) {
                        GameData.InAdShow = inAdShow;
                        PlayerPrefs.SetInt("InAdShow", GameData.InAdShow);
                    }
                    
                    
                    string TuiIcon = (string)data["TuiIcon"];
                    string TuiAppId = (string)data["TuiAppId"];
                    // The two strings and TuiRate are applied only when both strings are
                    // non-empty. TuiRate is read only inside this block, so the reply can leave it
                    // out otherwise.
                    if (!TuiIcon.Equals (string.Empty) && !TuiAppId.Equals (string.Empty)) {
                        if ( GameData.tujian_icon != TuiIcon ) {
                            GameData.tujian_icon = TuiIcon;
                            PlayerPrefs.SetString ("tujian_icon", GameData.tujian_icon);
                        }
                        if ( GameData.tujian_appId != TuiAppId ) {
                            GameData.tujian_appId = TuiAppId;
                            PlayerPrefs.SetString ("tujian_appId", GameData.tujian_appId);
                        }
                        
                        int TuiRate = (int)data["TuiRate"];
                        if (GameData.tuijian_Rate != TuiRate) {
                            GameData.tuijian_Rate = TuiRate;
                            PlayerPrefs.SetInt("tuijian_Rate", GameData.tuijian_Rate);
                        }
                    }
                    
                    // These fields are read only on the iPhone platform. IAd_Show is read
                    // directly, while IAd_Unit may be missing or null, hence the ContainsKey and
                    // null checks.
                    if (GameData.Platform == GameConfig.IPHONE) {
                        int IAd = (int)data["IAd_Show"];
                        if (IAd != GameData.IAd_Show) {
                            GameData.IAd_Show = IAd;
                            PlayerPrefs.SetInt("IAdShow", GameData.IAd_Show);
                        }
                        if (data.ContainsKey("IAd_Unit") && data["IAd_Unit"] != null) {
                            string IAd_unit = (string)data["IAd_Unit"];
                            // An empty unit, or one equal to the current value, leaves the stored
                            // unit unchanged.
                            if (IAd_unit != null && !IAd_unit.Equals(string.Empty) && !IAd_unit.Equals(GameData.IAd_Unit)){
                                GameData.IAd_Unit = IAd_unit;
                                PlayerPrefs.SetString("IAdUnit", GameData.IAd_Unit);
                            }
                        }
                    }
                    
                }
               
                UpdateEvent temp_data = new UpdateEvent ("success", 1);
                dispatch ("Event_UpdateComplete", temp_data);
            } else if (state.Equals ("error")) {
                int error_type = (int)data ["error_type"];
                
                // A server error passes its own error_type as the event code. A state other than
                // "success" or "error" dispatches nothing.
                UpdateEvent temp_data = new UpdateEvent ("error", error_type);
                dispatch ("Event_UpdateComplete", temp_data);

            }
        }
    }
    
}
