/*
 * Shows an integer as a row of wei digit objects cloned from num, with index 0 as the ones digit,
 * placed around this transform by align and numWidth. init must run first to build the digit list,
 * then setNumber writes the digits and positions the visible ones. TweenToNumber creates an
 * Effect_Link clone on its first call and hands animated changes to it. ReInit resets through that
 * effect when one exists.
 */
using UnityEngine;
using System.Collections;

public class GameScoreScript : MonoBehaviour {
	
	public Num num;
	public NumEffect Effect_Link;
	
	public float numWidth=0.5f;
	public string align = "center";
	public string Name;
	public int wei;
	public bool showAll = false;
	public float Sale = 1;
	private ArrayList NumList;
	public int crrrentScore;
	
	
	private NumEffect NumTween; 

	/// <summary>
	/// While an effect exists, the reset goes through it so its own state stays in step; otherwise
	/// the digits are set directly.
	/// </summary>
	public void ReInit(int InitScore) {
		if(NumTween!=null) {
			if(NumTween.Name.Equals("ChangeTweenNum")){
				(NumTween as ChangeTweenNum).reInit(InitScore);
			}
			else if(NumTween.Name.Equals("SaleTweenNum")) {
				(NumTween as SaleTweenNum).reInit(InitScore);
			}
		}
		else
		{
			setNumber(InitScore);
		}
	}
	public void init () {
		if(NumList == null) NumList = new ArrayList();
		for (int i=0; i<wei; i++){
			Num n = Instantiate(num) as Num;
			n.transform.parent = transform;
			n.init(Name, showAll, Sale);
			NumList.Add(n);
		}
		setNumber(crrrentScore);
	}
	
	/// <summary>
	/// The first call clones Effect_Link and starts it from the current score. ChangeTweenNum reads
	/// callback and callbackTarget from Value; SaleTweenNum reads SaleDelay only if present. Each
	/// later call forwards the target score, and for ChangeTweenNum also addNum and an optional
	/// delay.
	/// </summary>
	public void TweenToNumber(int score, Hashtable Value) {
		if(NumTween==null) {
			NumTween=Instantiate(Effect_Link) as NumEffect;
			NumTween.transform.parent = transform;
			if((NumTween.Name.Equals("ChangeTweenNum"))) {
				Hashtable tempHash=new Hashtable();
				tempHash.Add("Callback", (string)Value["callback"]);
				tempHash.Add("CallbackTarget", (GameObject)Value["callbackTarget"]);
				(NumTween as ChangeTweenNum).init(this, crrrentScore, tempHash);
			}else if(NumTween.Name.Equals("SaleTweenNum")) {
				Hashtable tempHash=new Hashtable();
				if(Value!=null&&Value.ContainsKey("SaleDelay")) {
					tempHash.Add("SaleDelay", (float)Value["SaleDelay"]);
				}
				(NumTween as SaleTweenNum).init(this, crrrentScore, tempHash);
			}
			else {
				print ("eroor=====init=========================");
			}
		}
		
		if(NumTween.Name.Equals("ChangeTweenNum"))
		{
			Hashtable hash=new Hashtable();
			hash.Add("Score", score);
			hash.Add("add", (int)Value["addNum"]);
			if(Value.Contains("delay")) {
				hash.Add("delay", (float)Value["delay"]);
			}
			(NumTween as ChangeTweenNum).Change(hash);
		}
		else if(NumTween.Name.Equals("SaleTweenNum")) {
			Hashtable tmpHash=new Hashtable();
			tmpHash.Add("Score", score);
			(NumTween as SaleTweenNum).Change(tmpHash);
					
		}
		else {
			print ("eroor=====cahnge=========================");
		}
	}
	public void setNumber( int score ) {
		// When the score drops, every digit object is Reset before the new digits are written.
		if(score<crrrentScore) {
			for (int i=0; i<wei; i++) 
				(NumList[i] as Num).Reset();
		}
		crrrentScore=score;
		int visibleWei = 0;
		for (int i=0; i<wei; i++) {
			int tempNumber=0;
			
			if(i==0) {
				visibleWei++;
				tempNumber = score%10;
				
				(NumList[i] as Num).setNum(tempNumber);
			}
			else {
				// Digit i is floor(score / 10^i) mod 10; for 407 and i=1 this is floor(40.7) = 40,
				// and mod 10 gives 0.
				tempNumber=(int)(Mathf.Floor(score/(Mathf.Pow(10, i)))%10);
				Num n = (NumList[i] as Num);
				// A digit shows if it is nonzero, if it is a zero already visible while score
				// isn't 0, or if score needs more than i+1 digits, as the inner 0 of 407 does
				// since 407 > 99. Otherwise a visible digit is cleared with -1, and the loop stops
				// at the first hidden one; with showAll it stops at once.
				if(tempNumber>0 || (tempNumber==0 && n.visible && score!=0) || score > (Mathf.Pow(10, i+1)-1)) {
					visibleWei++;
					n.setNum(tempNumber);
				}
				else {
					if(showAll) {
						break;
					}
					if(n.visible) {
						n.setNum(-1);
					}
					else {
						break;
					}
				}
			}
		}
		// With showAll, all wei slots are positioned no matter how many digits were counted.
		if(showAll)	{
			visibleWei = wei;
		}
		if(visibleWei>0) {
			for (int i=0; i<visibleWei; i++) {
				Num n = (NumList[i] as Num);
				n.transform.position = new Vector3(transform.position.x+getpositionX(i, visibleWei), transform.position.y, 0);
			}
		}
	}
	
	/// <summary>
	/// Gives the x offset of digit p among weiNum visible digits. Right alignment puts the ones
	/// digit at -numWidth/2 and steps left from there. Left alignment mirrors p, so the highest
	/// digit sits at +numWidth/2. For center with weiNum=3 and numWidth=0.5, p=0 is at 0.5, p=1 at
	/// 0 and p=2 at -0.5.
	/// </summary>
	private float getpositionX(int p, int weiNum) {
		if(align.Equals("left")) {
			p = weiNum - p - 1;
			return numWidth*p + numWidth/2;
		}
		else if(align.Equals("right")) {
			return  -numWidth*p - numWidth/2;
		}
		else
		{
			if(weiNum%2==1) {
				return (Mathf.Floor(weiNum/2)-p)*numWidth;
			}
			else {
				return (Mathf.Floor(weiNum/2)-p)*numWidth - numWidth/2;
			}
		}
	}
	
	/// <summary>
	/// Disposes the effect before destroying this object.
	/// </summary>
	public void Dispose() {
		if(NumTween!=null ) {
			NumTween.Dispose();
		}
		Destroy(gameObject);
	}
}
