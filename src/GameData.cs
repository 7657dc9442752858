/*
 * Holds the game's persistent state in static fields and moves it between PlayerPrefs, the hint
 * and level arrays, and a platform bridge in GameInterface. InitGameData must run first. It reads
 * cached settings, rebuilds HintArr, levelStarAry and levelScoreAry from '|'-joined strings, and
 * derives LevelConfig's unlock and current level. It asks the platform for remote data only when
 * no local progress was parsed. LoadGameData applies incoming text the same way. The save methods
 * write improved results back and push the joined strings to the Android or iPhone interface
 * chosen by Platform.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Text;

public class GameData : MonoBehaviour {
	


	/// <summary>
	/// Platform bridge; calls cast it to AndroidInterface or IphoneInterface according to Platform,
	/// so the object must match that platform.
	/// </summary>
	public static PhoneInterface GameInterface = null;
	public static bool music=true;
	public static bool sound=true;
	/// <summary>
	/// Highest total score seen; getHighScore only raises it, and it is mirrored in the HIGHSCORES
	/// PlayerPrefs key.
	/// </summary>
	public static int HIGHSCORE=0;
	public static int SubmitHighScore=0;
	public static bool Init=false;
	public static bool VerifyGame=false;
	/// <summary>
	/// levelStarAry and levelScoreAry hold one boxed int per level, indexed by level minus one and
	/// sized to LevelConfig.total_level.
	/// </summary>
	public static ArrayList levelStarAry;
	public static ArrayList levelScoreAry;
	/// <summary>
	/// Fifteen hint counters, each starting at 2 until a stored record replaces them.
	/// </summary>
	public static ArrayList HintArr;
	
	public static int ScreenWidth=0;
	public static int ScreeHeight=0;
	public static bool IsDebug=false;
	public static bool ShowMainAd=false;
	
	public static bool AdaptionMain=false;
	public static int tuijian_Rate=0;
	
	public static int update_time=0;
	public static bool updateData=false;
	public static int updateVersion=0;
	
	public static int InAdShow=0;
	public static int IAd_Show=0;
	
	public static bool CanSubmitToServer=false;
	
	public static int showhelp=0;
	
	public static int logTime=0;
	public static int Rated=0;
	
	
	
	
	
	public static float Step=10;
	
	public static int Platform=GameConfig.ANDROID;
	
	
	public static string  leaderboardName=string.Empty;
	public static string leaderboardID=string.Empty;
	public static string more_url="https://itunes.apple.com/us/artist/sample-studio/id000000000";
	public static string develop_Name="sample-studio";
	
	
	
	
	
	
	
	
	
	
	public static string ServerHost="http://www.gamestudio.example/";
	public static string image_Path="images/icon/";
	public static string tujian_icon=string.Empty;
	public static string tujian_appId=string.Empty;
	
	public static string Phone_UUID=string.Empty;
	public static string PhoneRatio=string.Empty;
	
	
	/// <summary>
	/// Cleared once a local star or score record parses, or once the remote request is sent, so a
	/// later InitGameData call does not request again.
	/// </summary>
	public static bool canRequest=true;
	
	public static int update_time_cha=1;
	public static int appId=15;
	public static bool needUpdateOnline=true;
	public static float GameVersion=1.01f;
	
	
	public static string IAd_Unit=string.Empty;
	public static string IAd_InterId=string.Empty;
	
	
	public static string Phone_Name=string.Empty;
	public static string RateAppId=string.Empty;
	
	public static int AdMinLevel=15;
	
	public static int InterAd_rate=5;
	/// <summary>
	/// Counts accepted iPhone star saves since the last batch upload; SaveDataToServer resets it.
	/// </summary>
	public static int SaveTims=0;
	
	/// <summary>
	/// Starts true and is cleared by CheckSignIn when at least DayTimes have passed since the
	/// stored LastTimes.
	/// </summary>
	public static bool LogSign=true;
	public static int DayTimes=86300;
	
	public static void InitGameData(){
		ScreenWidth=Screen.width;
		ScreeHeight=Screen.height;
		PhoneRatio=Screen.width+"x"+Screen.height;
		
		
		// Stored integers that read as zero or below fall back to defaults: 15 here, 5 for
		// InterAd_rate and 1 for update_time_cha, while counters such as InAdShow are clamped to
		// 0.
		AdMinLevel=PlayerPrefs.GetInt("AdMinLevel");
		if(AdMinLevel<=0){
			AdMinLevel=15;
		}

		// Step is the screen width divided by 54; a 1080-pixel width gives 20.
		Step=ScreenWidth/9.0f/2/3;
		if(ScreenWidth==0||ScreeHeight==0)
		{
			// Fallback size used when Screen reports a zero dimension.
			ScreenWidth=800;
			ScreeHeight=480;
		}
		
		if(IsDebug){
			// Debug mode wipes every stored preference before the reads that follow.
			PlayerPrefs.DeleteAll();
		}
		
		
		showhelp=PlayerPrefs.GetInt("showhelp");
		
		logTime=PlayerPrefs.GetInt("logTime");
		if(logTime<=0){
			logTime=0;
		}
		// logTime counts launches and is saved at once, so the first launch sees 1 and seeds
		// TimeNum and SearchNum with 1, while later launches load them and clamp negatives to 0.
		logTime++;
		PlayerPrefs.SetInt("logTime", logTime);
		
		if(logTime==1){
			GameConfig.TimeNum=1;
			GameConfig.SearchNum=1;
			PlayerPrefs.SetInt("TimeNum", GameConfig.TimeNum);
			PlayerPrefs.SetInt("SearchNum", GameConfig.SearchNum);
		}else{
			GameConfig.TimeNum=PlayerPrefs.GetInt("TimeNum");
			if(GameConfig.TimeNum<=0){
				GameConfig.TimeNum=0;
			}
			
			GameConfig.SearchNum=PlayerPrefs.GetInt("SearchNum");
			if(GameConfig.SearchNum<=0){
				GameConfig.SearchNum=0;
			}
			
		}
		
		InterAd_rate=PlayerPrefs.GetInt("InterAd_rate");
		if(InterAd_rate<=0){
			InterAd_rate=5;
		}
		
		string strPhoneName=PlayerPrefs.GetString("PhoneName");
		if(strPhoneName!=null){
			Phone_Name=strPhoneName;
		}
		
		// The three progress records are read now but parsed only after the arrays are rebuilt
		// below.
		string HintString=PlayerPrefs.GetString("HintString");


		string levelStarString=PlayerPrefs.GetString("levelStarString");


		string levelScoreString=PlayerPrefs.GetString("levelScoreString");
		
		updateVersion=PlayerPrefs.GetInt("updateVersion");
		
		update_time_cha=PlayerPrefs.GetInt("updateTimeCha");
		if(update_time_cha<=0){
			update_time_cha=1;
		}
		
		InAdShow=PlayerPrefs.GetInt("InAdShow");
		if(InAdShow<=0){
			InAdShow=0;
		}
		IAd_Show=PlayerPrefs.GetInt("IAdShow");
		if(IAd_Show<=0){
			IAd_Show=0;
		}
		IAd_Unit=PlayerPrefs.GetString("IAdUnit");
		if(IAd_Unit==null){
			IAd_Unit=string.Empty;
		}
		
		RateAppId=PlayerPrefs.GetString("RateAppId");
		if(RateAppId==null){
			RateAppId=string.Empty;
		}
		
		Rated=PlayerPrefs.GetInt("Rated");
		if(Rated<=0){
			Rated=0;
		}
		
		tujian_icon=PlayerPrefs.GetString("tujian_icon");
		if(tujian_icon==null){
			tujian_icon=string.Empty;
		}
		
		tujian_appId=PlayerPrefs.GetString("tujian_appId");
		if(tujian_appId==null){
			tujian_appId=string.Empty;
		}
		
		tuijian_Rate=PlayerPrefs.GetInt("tuijian_Rate");
		if(tuijian_Rate<=0){
			tuijian_Rate=0;
		}
		
		//HintArr
		HintArr=new ArrayList();
		
		for(int i=0;i<15;i++){
			HintArr.Add(2);
		}
		
		// A stored hint record is applied only when it splits into more than 10 fields; a missing
		// or shorter record keeps the default 2s.
		if(HintString!=null){
			string[] Hints=HintString.Split(new char []{'|'});
			if(Hints.Length>10){
				for(int i=0;i<Hints.Length;i++)
				{
					HintArr[i]=int.Parse(Hints[i]);
				}
			}
		}
		
		//levelStarAry
		levelStarAry=new ArrayList();
		for(int i=0;i<LevelConfig.total_level;i++){
			levelStarAry.Add(0);
		}
		
		if(levelStarString!=null){
			string[] stars=levelStarString.Split(new char []{'|'});
			// Local stars count only with more than five fields. A parsed record clears
			// canRequest, and each positive entry at index i sets unlock_level to i+2, so the last
			// positive one wins: "3|2|0|0|0|0" gives unlock_level 3.
			if(stars.Length>5){
				canRequest=false;
				for(int i=0;i<stars.Length;i++)
				{
					levelStarAry[i]=int.Parse(stars[i]);
					if(int.Parse(stars[i])>0){
						LevelConfig.unlock_level=i+2;
					}
				}
			}
		}
		//levelScoreAry
		levelScoreAry=new ArrayList();
		for(int i=0;i<LevelConfig.total_level;i++){
			levelScoreAry.Add(0);
		}
		
		if(levelScoreString!=null){
			string[] scores=levelScoreString.Split(new char []{'|'});
			// Scores are parsed the same way, so the score record's last positive entry overrides
			// the unlock level taken from stars whenever it has one.
			if(scores.Length>5){
				canRequest=false;
				for(int i=0;i<scores.Length;i++)
				{
					levelScoreAry[i]=int.Parse(scores[i]);
					if(int.Parse(scores[i])>0){
						LevelConfig.unlock_level=i+2;
					}
				}
			}
		}
		

		// An unlock_level still at -1 means no positive entry was found, so play starts at level 1
		// with no previous level; otherwise the player resumes at the highest unlocked level.
		if(LevelConfig.unlock_level==-1)
		{
			LevelConfig.unlock_level=1;
			LevelConfig.current_level=1;
			LevelConfig.before_level=-1;
		}else{
			
			LevelConfig.current_level=LevelConfig.unlock_level;
		}
		
		
		// Remote data is requested only when neither local record parsed, and the flag and
		// needUpdateOnline are cleared before the call.
		if(canRequest){
			canRequest=false;
			needUpdateOnline=false;
			if(Platform==GameConfig.ANDROID&&GameInterface!=null){
				(GameInterface as AndroidInterface).RequestGameData();
			}else if(Platform==GameConfig.IPHONE){
				(GameInterface as IphoneInterface).RequestGameData();
			}
		}
		
		
		// On Android the game counts as verified if VerifyGame was stored as 1; otherwise it asks
		// for a package check and still allows the first four launches (logTime below 5). Debug
		// mode and other platforms are always verified.
		if(Platform==GameConfig.ANDROID){
			int IsVerify=PlayerPrefs.GetInt("VerifyGame");
			if(IsVerify==1){
				VerifyGame=true;
			}else{
				if(GameInterface!=null){
					(GameInterface as AndroidInterface).VerifyPackageId();
				}
				if(logTime<5){
					VerifyGame=true;
				}
			}
			
			
			if(IsDebug){
				VerifyGame=true;
			}
		}else{
			VerifyGame=true;
		}
		
		CheckSignIn();

	}
	
	/// <summary>
	/// A missing LastTimes reads as 0; when the current GameConfig.GetTimes value is at least
	/// DayTimes past it, the new time is stored and LogSign is cleared, otherwise nothing changes.
	/// </summary>
	public static void CheckSignIn(){
		
		int lastTimes=PlayerPrefs.GetInt("LastTimes");
		if(lastTimes<=0){
			lastTimes=0;
		}
		
		int now=GameConfig.GetTimes();
		if(now-lastTimes>=DayTimes){
			PlayerPrefs.SetInt("LastTimes", now);
			LogSign=false;
		}
	}
	
	
	
	

	/// <summary>
	/// Type picks the star or score branch and any other value does nothing. Each branch resets its
	/// array to zeros, parses Data only with more than five fields, raises unlock_level as
	/// InitGameData does, and caches Data under the key InitGameData reads.
	/// </summary>
	public static void LoadGameData(string Type,string Data)
	{
		if(Type.Equals("star"))
		{
			//levelStarAry
			levelStarAry=new ArrayList();
			for(int i=0;i<LevelConfig.total_level;i++){
				levelStarAry.Add(0);
			}
			if(Data!=null){
				string[] stars=Data.Split(new char []{'|'});
				if(stars.Length>5){
					for(int i=0;i<stars.Length;i++)
					{
						levelStarAry[i]=int.Parse(stars[i]);
						if(int.Parse(stars[i])>0){
							LevelConfig.unlock_level=i+2;
						}
					}
					PlayerPrefs.SetString("levelStarString",Data);
				}else{
					print("LoadGameData=star=Format eror");
				}
			}
		}else if(Type.Equals("score"))
		{
			//levelScoreAry
			levelScoreAry=new ArrayList();
			for(int i=0;i<LevelConfig.total_level;i++){
				levelScoreAry.Add(0);
			}
			
			if(Data!=null){
				string[] scores=Data.Split(new char []{'|'});
				if(scores.Length>5){
					for(int i=0;i<scores.Length;i++)
					{
						levelScoreAry[i]=int.Parse(scores[i]);
						if(int.Parse(scores[i])>0){
							LevelConfig.unlock_level=i+2;
						}
					}
					//save to local cache
					PlayerPrefs.SetString("levelScoreString",Data);
				}else{
					print("LoadGameData=score=Format eror");
				}
			}
			
			// Only the score branch settles current_level, so after a star-only load current_level
			// is left as it was.
			if(LevelConfig.unlock_level==-1)
			{
				LevelConfig.unlock_level=1;
				LevelConfig.current_level=1;
				LevelConfig.before_level=-1;
			}else{
				
				LevelConfig.current_level=LevelConfig.unlock_level;
			}
		}
	}
	
	/// <summary>
	/// Marks the game verified and stores that once the reported package matches the
	/// AndroidInterface packId; GameInterface must be an AndroidInterface here.
	/// </summary>
	public static void CheckPackageInfo(string package)
	{
		if(package.Equals((GameInterface as AndroidInterface).packId)){
			VerifyGame=true;
			PlayerPrefs.SetInt("VerifyGame",1);
		}
	}
	
	//saveHintArr
	public static void SaveHint(int Index,int Value){
		// Value only gates the change: when the slot differs from it, the slot drops by one, never
		// below 0, and all 15 counters are saved '|'-joined. Example: slot holds 2, Value 0, slot
		// becomes 1.
		if(Index>=0&&Index<=14&&(int)HintArr[Index]!=Value){
			if((int)HintArr[Index]>0){
				HintArr[Index]=(int)HintArr[Index]-1;
			}else{
				HintArr[Index]=0;
			}
			
			string str=string.Empty;
			for(int i=0;i<15;i++){
				if(i==14){
					str=str+HintArr[i];
				}else{

					str=str+HintArr[i]+"|";
				}
			}
			PlayerPrefs.SetString("HintString",str);
		}
		// Regardless of the hint update, HIGHSCORE is raised to the stored HIGHSCORES value when
		// that is larger.
		int tempHigh=PlayerPrefs.GetInt("HIGHSCORES");
		if(HIGHSCORE<tempHigh){
			HIGHSCORE=tempHigh;
		}
	}
	
	//saveLeveStar
	public static void SaveLevelStar(int lev,int strNum)
	{
		// lev is 1-based. Stars are saved when they beat the stored count or the slot is still 0;
		// finishing the highest unlocked level or beyond unlocks lev+1 and makes it current.
		// Example: unlock_level 4, lev 4 gives unlock 5, current 5, before 4.
		if((int)levelStarAry[lev - 1]<strNum||(int)levelStarAry[lev - 1]==0)
		{
			if(lev>=LevelConfig.unlock_level)
			{
				LevelConfig.unlock_level=lev+1;
				LevelConfig.current_level=LevelConfig.unlock_level;
				LevelConfig.before_level=lev;
			}
			
			levelStarAry[lev-1]=strNum;
			string str=string.Empty;
			// The full array is joined with '|' and no trailing separator, the format InitGameData
			// parses, then cached locally and pushed to the platform when an interface exists.
			for(int i=0;i<LevelConfig.total_level;i++){
				if(i==LevelConfig.total_level-1){
					str=str+levelStarAry[i];
				}else{

					str=str+levelStarAry[i]+"|";
				}
			}
			PlayerPrefs.SetString("levelStarString",str);
			
			if(GameInterface!=null)
			{
				if(Platform==GameConfig.ANDROID)
				{
					(GameInterface as AndroidInterface).SaveStarData(str);
				}else if(Platform==GameConfig.IPHONE)
				{
					(GameInterface as IphoneInterface).SaveStarData(str);
				}
			}
			
		}
	}

	//saveLeveScore
	public static void saveLevelScore(int lev,int sco)
	{
		// Same acceptance rule as SaveLevelStar but without unlock changes; an accepted score is
		// saved, pushed, and then folded into the high score.
		if((int)levelScoreAry[lev-1]<sco||(int)levelScoreAry[lev-1]==0)
		{
			
			levelScoreAry[lev-1]=sco;
			
			string str=string.Empty;
			for(int i=0;i<LevelConfig.total_level;i++){
				if(i==LevelConfig.total_level-1){
					str=str+levelScoreAry[i];
				}else{

					str=str+levelScoreAry[i]+"|";
				}
			}
			PlayerPrefs.SetString("levelScoreString",str);
			
			if(GameInterface!=null)
			{
				if(Platform==GameConfig.ANDROID)
				{
					(GameInterface as AndroidInterface).SaveScoreData(str);
				}else if(Platform==GameConfig.IPHONE)
				{
					(GameInterface as IphoneInterface).SaveScoreData(str);
				}
			}
			
			saveHighSore();
		}
		
		
	}
	
	public static void SaveLeveStarAndScore(int lev,int strNum,int sco)
	{
		// Only iPhone does anything here; scores and stars follow the single-save acceptance rules
		// but are only cached locally, and uploads are batched.
		if(Platform==GameConfig.IPHONE)
		{
		string starStr=string.Empty;
		string scoreStr=string.Empty;
		
		//Save Score
		if((int)levelScoreAry[lev-1]<sco||(int)levelScoreAry[lev-1]==0)
		{
			
			levelScoreAry[lev-1]=sco;
			for(int i=0;i<LevelConfig.total_level;i++){
				if(i==LevelConfig.total_level-1){
					scoreStr=scoreStr+levelScoreAry[i];
				}else{
					scoreStr=scoreStr+levelScoreAry[i]+"|";
				}
			}
			PlayerPrefs.SetString("levelScoreString",scoreStr);
			saveHighSore();
		}
		
		//Save Star
		if((int)levelStarAry[lev-1]<strNum||(int)levelStarAry[lev-1]==0)
		{
			// Each accepted star marks pending data and is counted; the fifth such save sends both
			// records through SaveDataToServer, which resets the count.
			CanSubmitToServer=true;
			if(lev>=LevelConfig.unlock_level)
			{
				LevelConfig.unlock_level=lev+1;
				LevelConfig.current_level=LevelConfig.unlock_level;
				LevelConfig.before_level=lev;
			}
			
			levelStarAry[lev-1]=strNum;
			for(int i=0;i<LevelConfig.total_level;i++){
				if(i==LevelConfig.total_level-1){
					starStr=starStr+levelStarAry[i];
				}else{
					starStr=starStr+levelStarAry[i]+"|";
				}
			}
			PlayerPrefs.SetString("levelStarString",starStr);
			
			
			SaveTims++;
			if(SaveTims>=5)
			{
				SaveDataToServer();
			}
		}
		}
	}
	
	public static void SaveDataToServer()
	{
		// Rebuilds both records from the arrays and sends them in one iPhone call, so
		// GameInterface must be an IphoneInterface.
		CanSubmitToServer=false;
		SaveTims=0;
		string starStr=string.Empty;
		string scoreStr=string.Empty;
		if(starStr.Equals(string.Empty)){
			for(int i=0;i<LevelConfig.total_level;i++){
				if(i==LevelConfig.total_level-1){
					starStr=starStr+levelStarAry[i];
				}else{
					starStr=starStr+levelStarAry[i]+"|";
				}
			}
		}
		
		if(scoreStr.Equals(string.Empty)){
			for(int i=0;i<LevelConfig.total_level;i++){
				if(i==LevelConfig.total_level-1){
					scoreStr=scoreStr+levelScoreAry[i];
				}else{
					scoreStr=scoreStr+levelScoreAry[i]+"|";
				}
			}
		}
		(GameInterface as IphoneInterface).SaveLeveStarAndScore(1, starStr, scoreStr);
	}
	
	/// <summary>
	/// lev is 1-based and must lie within 1..LevelConfig.total_level.
	/// </summary>
	public static int getScoreOflevel(int lev)
	{
		return (int)levelScoreAry[lev-1];
	}
	public static int getStarOfLevel(int lev)
	{
		return (int)levelStarAry[lev-1];
	}
	
	//saveHighSore
	public static void saveHighSore(bool submit=true)
	{
		// Persists the summed high score, then asks the platform to submit it unless submit is
		// false or no interface is set.
		PlayerPrefs.SetInt("HIGHSCORES",getHighScore());
		
		if(submit&&GameInterface!=null)
		{
			if(Platform==GameConfig.ANDROID)
			{
				(GameInterface as AndroidInterface).SubmitScoreAuto();
			}else if(Platform==GameConfig.IPHONE)
			{
				(GameInterface as IphoneInterface).SubmitScoreAuto();
			}
		}
	}
	
	
	
	/// <summary>
	/// The high score is the sum of all level scores and HIGHSCORE only moves up. Example: scores
	/// 100, 200, 0 with HIGHSCORE 250 give 300, which is stored; a sum of 200 leaves 250.
	/// </summary>
	public static int getHighScore()
	{
		int tempHigh=0;
		for(int i=0;i<LevelConfig.total_level;i++){
			tempHigh+=(int)levelScoreAry[i];
		}
		if(tempHigh>HIGHSCORE){
			HIGHSCORE=tempHigh;
			PlayerPrefs.SetInt("HIGHSCORES",HIGHSCORE);
		}
		return HIGHSCORE;
	}
	/// <summary>
	/// Raises HIGHSCORE to tempHigh when it beats the summed value; submission goes to
	/// IphoneInterface on iPhone and to AndroidInterface on every other platform.
	/// </summary>
	public static void saveHighSore(int tempHigh,bool submit=true)
	{
		if(tempHigh>getHighScore())
		{
			HIGHSCORE=tempHigh;
			PlayerPrefs.SetInt("HIGHSCORES",HIGHSCORE);
		}
		if(submit&&GameInterface!=null)
		{
			if(Platform==GameConfig.IPHONE)
			{
				(GameInterface as IphoneInterface).SubmitScoreAuto();
			}else {
				(GameInterface as AndroidInterface).SubmitScoreAuto();
			}
		}
	}
	
	/// <summary>
	/// These dispatchers call GameInterface directly, so it must already be set; a Platform
	/// matching neither constant does nothing.
	/// </summary>
	public static void ShowLeaderBoard()
	{
		if(Platform==GameConfig.ANDROID)
		{
			(GameInterface as AndroidInterface).ShowLeaderBoard();
		}else if(Platform==GameConfig.IPHONE)
		{
			(GameInterface as IphoneInterface).ShowLeaderBoard();
		}
	}
	
	public static void ShowMoreGame()
	{
		if(Platform==GameConfig.ANDROID)
		{
			(GameInterface as AndroidInterface).ShowMoreGame();
		}else if(Platform==GameConfig.IPHONE)
		{
			(GameInterface as IphoneInterface).ShowMoreGame();
		}
	}
	
	public static void HideAd(){
		if(IsDebug){
			print("HideAd");
		}
		if(Platform==GameConfig.ANDROID)
		{
			(GameInterface as AndroidInterface).HideAd();
		}else if(Platform==GameConfig.IPHONE)
		{
			(GameInterface as IphoneInterface).HideAd();
		}
	}
	public static void ShowAd(){//ShowAd
		if(IsDebug){
			print("ShowAd");
		}
		if(Platform==GameConfig.ANDROID)
		{
			(GameInterface as AndroidInterface).ShowAd();
		}else if(Platform==GameConfig.IPHONE)
		{
			(GameInterface as IphoneInterface).ShowAd();
		}
	}
	
	
	public static void ShowInterstitial(){
		// Random.Range(0,10) returns 0 to 9, so InterAd_rate is a chance in tenths: 5 shows the ad
		// half the time, 10 or more always.
		if(Random.Range(0,10)<InterAd_rate){
			if(Platform==GameConfig.ANDROID)
			{
				(GameInterface as AndroidInterface).ShowInterstitial();
			}else if(Platform==GameConfig.IPHONE)
			{
				(GameInterface as IphoneInterface).ShowInterstitial();
			}
		}
	}
	
	public static void Out(string str){
		print(str);
	}
}
