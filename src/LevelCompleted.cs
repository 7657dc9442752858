/*
 * Drives the level-complete window. init records the level and earned stars and disables both
 * buttons, and WindowsIn starts a chain that lights each earned star in turn. showInfoComplete
 * then offers popups or an ad and enables the buttons. Next and Menu hide the window with "level"
 * or "menu", and WindowsOut passes its type string to MainPage.CompletedCloseHandle.
 */
using UnityEngine;



public class LevelCompleted  : WindowsBase {
	
	
	public GameButton Next;
	public GameButton Menu;
	
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	
	public GameObject LightStar_link;
	private int stars;
	private int levelnum;
	
	public void init(int levelnum,int star)
	{
		this.levelnum=levelnum;
		stars=star;
		
		Next.gameObject.collider2D.enabled=false;
		Menu.gameObject.collider2D.enabled=false;
		init();
	}
	
	protected void WindowsIn()
	{
		showStarHandle(1);
	}
	
	public void showStarHandle(int tstar)
	{
		// Recursion through iTween: each star's scale-from tween calls showStarHandle with the
		// next number when done, until the earned count or 3 is passed. Example: with 2 stars,
		// calls 1 and 2 animate and call 3 reaches showInfoComplete; 0 stars go straight there.
		if(stars>=tstar&&tstar<=3)
		{
			// Stars 1 to 3 play Star1Clip to Star3Clip.
			Game.Control.Sound.PlaySound(tstar-1+GameConfig.Star1Clip,1f,0);
			GameObject light=(GameObject)Instantiate(LightStar_link);
			light.transform.parent=transform;
			if(tstar==1)
			{
				light.transform.position=new Vector3(star1.transform.position.x,star1.transform.position.y,0);
			}else if(tstar==2)
			{
				light.transform.position=new Vector3(star2.transform.position.x,star2.transform.position.y,0);
			}else if(tstar==3)
			{
				light.transform.position=new Vector3(star3.transform.position.x,star3.transform.position.y,0);
			}
			
			iTween.ScaleFrom(light,iTween.Hash("scale",new Vector3(5,5,5),"easeType","easeOutBack","time",0.3f,"oncompleteparams",tstar+1,"oncompletetarget",gameObject,"oncomplete","showStarHandle"));
		}else{
			showInfoComplete();
		}
		
	}
	
	public void showInfoComplete()
	{
		// Levels 3 to 14 show the rate popup or showTuijianApp half the time each, from level 15
		// the rate popup comes 4 times in 10, and levels 1 and 2 show neither; above level 5 an
		// interstitial is also tried, gated by InterAd_rate.
		if(levelnum>2&&levelnum<15)
		{
			int index=Random.Range(0,10);
			
			if(index<5)
			{
				Game.ShowPopUpRate(false);
			}else{
				Game.showTuijianApp(false);
			}
		}else if(levelnum>=15)
		{
			int index=Random.Range(0,10);
			
			if(index<4)
			{
				Game.ShowPopUpRate(true);
			}else{
				Game.showTuijianApp(false);
			}
			
		}
		if(levelnum>5){
			GameData.ShowInterstitial();
		}
		
		// The buttons become clickable only after the stars and popups are done.
		Next.addEventListener(Event.EVENT_MOUSE_UP,NextHandle);
		Menu.addEventListener(Event.EVENT_MOUSE_UP,MenuHandle);
		Next.gameObject.collider2D.enabled=true;
		Menu.gameObject.collider2D.enabled=true;
	}
	
	public void MenuHandle(){
		Game.Control.Sound.PlaySound(GameConfig.ButtonClip,1f,0);
		Hide("menu");
	}
	
	public void NextHandle(){
		Game.Control.Sound.PlaySound(GameConfig.ButtonClip,1f,0);
		Hide("level");
	}
	
	public void MoreHandle()
	{
		Game.Control.Sound.PlaySound(GameConfig.ButtonClip,1f,0);
		GameData.ShowMoreGame();
	}
	
	protected  void WindowsOut(string Type)
	{
		(Game as MainPage).CompletedCloseHandle(Type);
	}
	
	public void Dispose()
	{
		base.Dispose();
		GameObject.Destroy(gameObject);
	}
	
}
