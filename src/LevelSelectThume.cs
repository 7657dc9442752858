/*
 * A level thumbnail on the select map: it shows a lock, or the level number and stars for its
 * level. A tap shakes it and then reports the level to the game controller.
 */
using UnityEngine;

public class LevelSelectThume : SelectPointBase
{
	public GameScoreScript levelNum;
	public GameScoreScript ScoreNum;
	public GameObject slock;
	public Animator star1;
	public Animator star2;
	public Animator star3;
	private void Start()
	{
		
	}
	public void init(int levelid)
	{
		Name="Name";
		base.init(levelid);
		// Above unlock_level the collider is switched off so the thumbnail cannot be tapped, and
		// the lock sprite is shown.
		if (levelId > LevelConfig.unlock_level) {
			collider2D.enabled = false;
			slock.SetActive(true);
		}else{
			levelNum.init();
			levelNum.setNumber(levelId);
			setStarValue();
			setScoreValue();
			// The current level's thumbnail registers UpdateAnim through onEnterFrame with
			// DalayTime 1.5; Dispose removes it with RemoveEnterFrame.
			if(levelid==LevelConfig.current_level)
			{
				DalayTime=1.5f;
				onEnterFrame("UpdateAnim",null);
			}
		}
	}
	public void UpdateAnim()
	{
		iTween.ShakeScale(gameObject, iTween.Hash("amount", new Vector3(0.25f, 0.25f, 0f), "time", 0.2f));
	}
	public void setStarValue()
	{
		int score=GameData.getStarOfLevel(levelId);
		// Stars appear only for a positive count, and that many are lit. A count of 2 lights star1
		// and star2 and leaves star3 shown but unlit.
		if (score > 0) {
			star1.gameObject.SetActive(true);
			star2.gameObject.SetActive(true);
			star3.gameObject.SetActive(true);
			if (score == 1) {
				star1.SetBool("light", true);
			} else if (score == 2) {
				star1.SetBool("light", true);
				star2.SetBool("light", true);
			} else if (score == 3) {
				star1.SetBool("light", true);
				star2.SetBool("light", true);
				star3.SetBool("light", true);
			}
		}
	}
	public void setScoreValue()
	{
		int score = GameData.getScoreOflevel(levelId);
		ScoreNum.gameObject.SetActive (false);
	}
	private void OnMouseDown()
	{
		// Disabling the collider stops repeat taps, and the level is reported only after the 0.3 s
		// shake finishes.
		collider2D.enabled=false;
		iTween.ShakePosition(gameObject, iTween.Hash("amount", new Vector3(0, 0.08f, 0), "time", 0.3f, "oncompletetarget", this.gameObject,
			"oncomplete", "ShakeComplete"));
	}
	public void ShakeComplete()
	{
		Game.LevelSelectHandle (levelId);
	}
	public void Dispose()
	{
		RemoveEnterFrame ();
		Game = null;
		base.Dispose ();
		Destroy (gameObject);
	}
}
