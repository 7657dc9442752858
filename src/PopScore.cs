/*
 * Test panel for score effects. OnGUI draws three buttons that spawn a popping score, a score
 * flying between two points, and a flying coin. Each is instantiated from its prefab link and
 * parented under this object before its init is called.
 */
using System.Collections;
using UnityEngine;
	
	public class PopScore : Sprite {
        public PopScore_style PopScore_link1;
        public FlyScore_style FlyScore_link;
        public FlyCoin FlyCoin_link;

        private void OnGUI()
        {
            Rect button_start = new Rect(0.1f * Screen.width, 0.05f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);
            if (GUI.Button(button_start, "PopScore Test1"))
            {
                ShowPopScore1(Vector3.zero, 10);
            }

            Rect button_pause = new Rect(0.1f * Screen.width, 0.17f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);
            if (GUI.Button(button_pause, "PopFlyScore Test2"))
            {
                ShowFlyScore1(new Vector3(-1, -2, 0), new Vector3(1, 2, 0));
            }

            Rect button_resume = new Rect(0.1f * Screen.width, 0.290f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);
            if (GUI.Button(button_resume, "PopCoin Test"))
            {
                ShowPopCoin();
            }
            
        }
        
        /*
         * 显示（+ 得分）特效
         */
        public void ShowPopScore1(Vector3 pos,int score)
        {
            PopScore_style popScore = (PopScore_style)Instantiate(PopScore_link1);
            popScore.transform.parent = this.transform;
            popScore.transform.position = new Vector3(pos.x, pos.y, pos.z);
            popScore.init(score);
        }

        public void ShowFlyScore1(Vector3 Bpos,Vector3 Epos)
        {
            FlyScore_style flyScore = (FlyScore_style)Instantiate(FlyScore_link);
            flyScore.transform.parent = this.transform;
            Hashtable Tmp = new Hashtable();
            // Passes 40 and an empty Hashtable along with the two world positions.
            flyScore.init(40, Bpos, Epos,Tmp);
        }

        public void ShowPopCoin()
        {
            FlyCoin flyCoin = (FlyCoin)Instantiate(FlyCoin_link);
            flyCoin.transform.parent = this.transform;
            // Passes -200, -200 and "unity" unchanged to FlyCoin.init; no transform position is
            // set here.
            flyCoin.init(-200, -200, "unity");
        }

	}
