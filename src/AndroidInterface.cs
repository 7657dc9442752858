/*
 * Bridges the game to the Android host activity by sending command messages through the activity's
 * Java "onEvent" method. Each sender builds a two-string array of command name and argument,
 * fetches the activity through init if it is still null, and calls onEvent only when
 * GameData.IsDebug is off. The methods that take a single string, such as
 * LeaderBoardScoreCallback, pass their argument into GameData. Both score senders and the
 * leaderboard callback share GameData.SubmitHighScore, so a score already submitted or already
 * reported is not sent again.
 */
using UnityEngine;

public class AndroidInterface : PhoneInterface {
        /// <summary>
        /// Filled by init from UnityPlayer.currentActivity; every sender checks it for null and
        /// calls init before use.
        /// </summary>
        private AndroidJavaObject activity;
        /// <summary>
        /// Fetching the activity here is only an early start, because each sender also calls init
        /// lazily when activity is null.
        /// </summary>
        void Start()
        {
            this.name = "AndroidManager";
            if (!GameData.IsDebug)
            {
                init();
            }
        }

        /// <summary>
        /// Does nothing once activity is set, so the senders can call it freely. While activity is
        /// null, each call resets packId and the object name, and outside debug mode it reads the
        /// static currentActivity field of com.unity3d.player.UnityPlayer.
        /// </summary>
        public void init()
        {
            if(activity==null) {
                packId = "com.welroTec.FindDifference";
                this.name = "AndroidManager";
                if (!GameData.IsDebug)
                {
                    // In debug mode activity stays null.
                    AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

                    activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
                }
            }
        }

        /// <summary>
        /// Sets the pattern shared by the senders below: array of [command, argument], lazy init,
        /// then onEvent outside debug mode. As object[], the two strings reach the Java method as
        /// two separate arguments.
        /// </summary>
        public void ShowMoreGame()
        {
            string[] strArr = new string[2] { "MoreGame", "" };
            if (activity == null)
            {
                init();
            }
            if (!GameData.IsDebug)
            {
                activity.Call("onEvent", (object[])strArr);
            }
        }

        public void ShowLeaderBoard()
        {
            print("ShowLeaderBoard");
            string[] strArr = new string[2] { "ShowLeaderBoard", "" };
            if (activity == null)
            {
                init();
            }
            if (!GameData.IsDebug)
            {
                activity.Call("onEvent", (object[])strArr);
            }
        }

        /// <summary>
        /// Sends only a nonzero high score that beats SubmitHighScore, and records it first.
        /// Example: high score 120 with SubmitHighScore 100 sends "120" and sets SubmitHighScore to
        /// 120, so a second call sends nothing. The record is updated even in debug mode, when
        /// nothing is sent.
        /// </summary>
        public void SubmitScoreAuto()
        {
            //安卓Google play排行榜提交
            int highScore = GameData.getHighScore();
            if (highScore != 0 && highScore > GameData.SubmitHighScore)
            {
                GameData.SubmitHighScore = highScore;
                string[] strArr = new string[2] { "SubmitScoreAuto\0", highScore.ToString() };
                if (activity == null)
                {
                    init();
                }
                if(!GameData.IsDebug) {
                    activity.Call("onEvent", (object[])strArr);
                }

            }

        }
        /// <summary>
        /// Uses the same gate and the same SubmitHighScore field as SubmitScoreAuto, so for a given
        /// score only whichever of the two runs first sends it.
        /// </summary>
        public void SubmitHighScore()//朋友排行榜提交
        {

            int highScore = GameData.getHighScore();
            if (highScore != 0 && highScore > GameData.SubmitHighScore)
            {
                GameData.SubmitHighScore = highScore;
                string[] strArr = new string[2] { "SubmitScore", highScore.ToString() };
                if (activity == null)
                {
                    init();
                }
                if (!GameData.IsDebug)
                {
                    activity.Call("onEvent", (object[])strArr);
                }
            }
        }

        /// <summary>
        /// The caller's string is logged and then sent unchanged as the argument of SaveStarString.
        /// </summary>
        public void SaveStarData(string data)
        {
            print("SaveStarData==" + data);
            string[] strArr = new string[2] { "SaveStarString", data };
            if (activity == null)
            {
                init();
            }
            if (!GameData.IsDebug)
            {
                activity.Call("onEvent", (object[])strArr);
            }
        }

        /// <summary>
        /// Same as SaveStarData, but the command is SaveScoreString.
        /// </summary>
        public void SaveScoreData(string data)
        {
            print("SaveScoreData==" + data);
            string[] strArr = new string[2] { "SaveScoreString", data };
            if (activity == null)
            {
                init();
            }
            if (!GameData.IsDebug)
            {
                activity.Call("onEvent", (object[])strArr);
            }
        }

        //加载进度和得分数据
        public void RequestGameData()
        {
            string[] strArr = new string[2] { "RequestGameData", "" };
            if (activity == null)
            {
                init();
            }
            if (!GameData.IsDebug)
            {
                activity.Call("onEvent", (object[])strArr);
            }
        }

        public void VerifyPackageId()
        {
            string[] strArr = new string[2] { "VerifyPackageId", "" };
            if (activity == null)
            {
                init();
            }
            if (!GameData.IsDebug)
            {
                activity.Call("onEvent", (object[])strArr);
            }
        }

        /// <summary>
        /// The url is passed through as the command argument, with no checking.
        /// </summary>
        public void OpenGooglePlay(string url)
        {
            string[] strArr = new string[2] { "OpenGooglePlay", url };
            if (activity == null)
            {
                init();
            }
            if (!GameData.IsDebug)
            {
                activity.Call("onEvent", (object[])strArr);
            }
        }

        public void TostMessage(string msg)
        {
            string[] strArr = new string[2] { "TostMessage", msg };
            if (activity == null)
            {
                init();
            }
            if (!GameData.IsDebug)
            {
                activity.Call("onEvent", (object[])strArr);
            }
        }

        public void ShowFeedBack()
        {
            string[] strArr = new string[2] { "FeedBack", "" };
            if (activity == null)
            {
                init();
            }
            if (!GameData.IsDebug)
            {
                activity.Call("onEvent", (object[])strArr);
            }
        }

        public void ShowFaceBook()
        {
            string[] strArr = new string[2] { "FaceBook", "" };
            if (activity == null)
            {
                init();
            }
            if (!GameData.IsDebug)
            {
                activity.Call("onEvent", (object[])strArr);
            }
        }

        public void ShowTwitter()
        {
            string[] strArr = new string[2] { "Twitter", "" };
            if (activity == null)
            {
                init();
            }
            if (!GameData.IsDebug)
            {
                activity.Call("onEvent", (object[])strArr);
            }
        }

        public void ShowShare()
        {
            string[] strArr = new string[2] { "Share", "" };
            if (activity == null)
            {
                init();
            }
            if (!GameData.IsDebug)
            {
                activity.Call("onEvent", (object[])strArr);
            }
        }

        /// <summary>
        /// Unlike the senders above, this one returns in debug mode before building the array.
        /// activity.Call therefore needs no second IsDebug guard here, and the same holds for
        /// HideAd and ShowAd.
        /// </summary>
        public void ShowInterstitial()
        {
            if (GameData.IsDebug)
            {
                return;
            }
            string[] strArr = new string[2] { "Interstitial", "" };
            if (activity == null)
            {
                init();
            }
            activity.Call("onEvent", (object[])strArr);
        }

        public void HideAd()
        {
            if (GameData.IsDebug)
            {
                return;
            }
            string[] strArr = new string[2] { "HideAds", "" };
            if (activity == null)
            {
                init();
            }
            activity.Call("onEvent", (object[])strArr);
        }

        public void ShowAd()
        {
            if (GameData.IsDebug)
            {
                return;
            }
            string[] strArr = new string[2] { "ShowAds", "" };
            if (activity == null)
            {
                init();
            }
            activity.Call("onEvent", (object[])strArr);
        }

        //用于获取排行榜得分的回调。利用这个得分做比较
        /*
	     *排行榜支持的分数格式（整数）
	     *必须大于0，如果是0就不会显示在排行榜中
	     *需要提取更大的分数到GameData.HighScore中
	     *以方便朋友排行榜使用
         */
        public void LeaderBoardScoreCallback(string score)
        {
            // Non-numeric, zero and negative strings are ignored. A valid score raises
            // SubmitHighScore and HIGHSCORE independently, each only when it is larger, and then
            // saves through saveHighSore(false). Example: "250" with SubmitHighScore 200 and
            // HIGHSCORE 300 raises only SubmitHighScore to 250, though the save still runs.
            int tempScore = 0;
            bool parseSuccess = int.TryParse(score, out tempScore);
            if (parseSuccess && tempScore > 0)
            {
                if (tempScore > GameData.SubmitHighScore)
                {
                    GameData.SubmitHighScore = tempScore;
                }
                if (tempScore > GameData.HIGHSCORE)
                {
                    GameData.HIGHSCORE = tempScore;
                }

                GameData.saveHighSore(false);
            }
        }
        /// <summary>
        /// Passes the received string to GameData.LoadGameData under the "star" key;
        /// LoadScoreDataCallBack does the same under "score".
        /// </summary>
        public void LoadStarDataCallBack(string StarStr)
        {
            GameData.LoadGameData("star", StarStr);
        }
        public void LoadScoreDataCallBack(string ScoreStr)
        {
            GameData.LoadGameData("score", ScoreStr);
        }

        /// <summary>
        /// Hands packinfo unchanged to GameData.CheckPackageInfo.
        /// </summary>
        public void LoadVerifyInfo(string packinfo)
        {
            GameData.CheckPackageInfo(packinfo);
        }
}
