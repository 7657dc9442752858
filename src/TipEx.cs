/*
 * Shows a numbered tip window after a delay. Start builds a request for tip 0 at (0, 2) with a
 * one-second DelayTime and passes it to ShowHint. ShowHint clears the shared showing_hint timer
 * and, when no window exists and N is not negative, schedules ShowTip through that timer. ShowTip
 * builds a window for N from 0 to 11, replacing any existing one, and CloseTipHandle disposes it.
 */
using System.Collections;
using UnityEngine;

public class TipEx : PageInterface {
    public TipWIndowsScript Tipwindows_link;
    private TipWIndowsScript TipObj;

    public IntervalTimer TimerLink;
    private IntervalTimer showing_hint;

    /// <summary>
    /// Each timer is parented under this page and cleared before it is returned.
    /// </summary>
    private IntervalTimer CreateInterTime()
    {
        IntervalTimer newInter = (IntervalTimer)Instantiate(TimerLink);
        newInter.transform.parent = this.transform;
        newInter.name = "Timer_" + IntervalTimer.ID;
        newInter.ClearInterval();
        return newInter;
    }

	void Start () {
        showing_hint = CreateInterTime();
        Hashtable Para = new Hashtable();
        Para.Add("N", 0);
        Para.Add("x", 0f);
        Para.Add("y", 2f);
        Para.Add("DelayTime", 1f);
        ShowHint(Para);
	}

    public void ShowHint(Hashtable Para1)
    {
        // Para1 must hold an int N and a float DelayTime. Any pending tip is cancelled first, even
        // when no new one gets scheduled.
        int hint_state = (int)Para1["N"];
        float Time = (float)Para1["DelayTime"];
        if(showing_hint!=null) {
            showing_hint.ClearInterval();
        }

        if(hint_state>=0 && TipObj==null) {
            Hashtable Para = new Hashtable();
            Para.Add("N", hint_state);

            if(Para1.Contains("x") ) {
                Para.Add("x", (float)Para1["x"]);
                Para.Add("y", (float)Para1["y"]);
            }
            showing_hint.StartIntervalOneTime("ShowTip", Para,this.gameObject,Time,0);
        }
    }

    public void ShowTip(Hashtable Para) {

        if(showing_hint!=null) {
            showing_hint.ClearInterval();
        }


        int n = (int)Para["N"];
        
        // Any N outside 0 to 11 matches no case, so nothing is shown.
        switch(n) {
            case 0:
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
            case 11:
                Hashtable Para2 = new Hashtable();
                Para2.Add("x", (float)Para["x"]);
                Para2.Add("y", (float)Para["y"]);
                Para2.Add("N", n);
                TipObj = CreateHintWindows();
                TipObj.init(Para2);
            break;
        }

    }

    /// <summary>
    /// Disposes any existing window first, so at most one tip window is alive.
    /// </summary>
    private TipWIndowsScript CreateHintWindows() {
        if(TipObj!=null) {
            TipObj.Dispose();
            TipObj = null;
        }

        TipWIndowsScript tmp = (TipWIndowsScript)Instantiate(Tipwindows_link);
        tmp.transform.parent = this.transform;
        // Gives the window a back-reference to this page through its Game field.
        tmp.Game = this;
        return tmp;
    }

    public void CloseTipHandle() {
        if(TipObj!=null) {
            TipObj.Dispose();
            TipObj = null;
        }
    }
}
