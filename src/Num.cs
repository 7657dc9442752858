/*
 * Shows a single digit from 0 to 9. init instantiates ten digit prefabs from the array picked by
 * the type name and keeps them in NumberArray. Only the selected digit sits at this object's
 * position; the rest are parked off screen. init must run before Reset or setNum, since both index
 * that list.
 */
using UnityEngine;
using System.Collections;

public class Num : MonoBehaviour {
	public GameObject[] Level_num;
	public GameObject[] Level_score;
	public GameObject[] Win_num;
	public GameObject[] Times_num;
	public GameObject[] Dis_num;
	private string NumName;
	private int currentNum;
	private ArrayList NumberArray;
	private bool show;
	[HideInInspector]
	public bool visible;
	private void Start () {
	}
	public void  init(string type, bool show,float size)
	{
		this.show=show;
		NumName=type;
		for(int i=0;i<10;i++)
		{
			if(NumberArray==null){
				NumberArray=new ArrayList();
			}
			GameObject tmp = (GameObject)Instantiate (getQuoteObj(i), new Vector3(transform.position.x,transform.position.y,0), Quaternion.identity);
			tmp.transform.parent=transform;
			tmp.transform.localScale=new Vector3(size,size,0);
			NumberArray.Add(tmp);
			// At init currentNum is still 0, so digit 0 stays in place only when show is true.
			if(currentNum!=i || !show)
			{
				setNumGone(tmp);
			}
			else
			{
				visible=true;
			}
		}
	}
	public void Reset(){
		currentNum=0;
		visible=false;
		for(int i=0;i<10;i++)
		{
			GameObject tmp=NumberArray[i] as GameObject;
			if(currentNum!=i || !show)
			{
				setNumGone(tmp);
			}
			else
			{
				visible=true;
				setNumShow(tmp);
			}
		}
	}
	private void setNumGone(GameObject tmp)
	{
		// Hiding moves the digit to y = 1000 rather than deactivating it.
		tmp.transform.position=new Vector3(transform.position.x,1000,transform.position.z);
	}
	private void setNumShow(GameObject tmp)
	{
		tmp.transform.position=transform.position;
	}
	public void setNum(int tmp)
	{
		// Passing -1 hides the current digit and resets the index to 0. Any other value must be 0
		// to 9, because it indexes the ten prefabs.
		if (tmp == -1) 
		{
			visible=false;
			setNumGone(NumberArray[currentNum] as GameObject);
			currentNum = 0;
		} else if (visible=true && !(currentNum == tmp)) {
				setNumGone(NumberArray [currentNum] as GameObject);
				currentNum = tmp;
				setNumShow(NumberArray [currentNum] as GameObject);
		} else {
			visible=true;
			currentNum=tmp;
			setNumShow(NumberArray [currentNum] as GameObject);
		}
	}
	
	private GameObject getQuoteObj(int index)
	{
		if(NumName.Equals("LevelNum"))
		{
			return Level_num[index];
		}
		else if(NumName.Equals("LevelScore"))
		{
			return Level_score[index];
		}
		else if(NumName.Equals("WinNum"))
		{
			return Win_num[index];
		}
		else if(NumName.Equals("TimesNum"))
		{
			return Times_num[index];
		}
		else if(NumName.Equals("DisNum"))
		{
			return Dis_num[index];
		}
		// Any other type name gives null.
		return null;
	}
}
