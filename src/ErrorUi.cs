/*
 * Shows an error popup that schedules its own removal. init creates a child IntervalTimer that
 * calls Hide once. Hide fades the popup out and scales it up three times, and the scale tween
 * calls Dispose when it finishes.
 */
using UnityEngine;

public class ErrorUi : BaseSprite {
    public IntervalTimer TimerLink;
    private IntervalTimer UpdateTimer;

    public void init()
    {
        UpdateTimer = (IntervalTimer)Instantiate(TimerLink);
        UpdateTimer.transform.parent = this.transform;
        UpdateTimer.name = "Timer_" + IntervalTimer.ID;
        UpdateTimer.ClearInterval();
        UpdateTimer.StartIntervalOneTime("Hide", null, this.gameObject, 1.5f, 0);
    }

    public void Hide()
    {
        iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0, "easeType", "easeOutBack", "time", 0.4f));
        // Dispose is hooked to the scale tween's oncomplete, so it runs only after the 0.45 s
        // scale, which outlasts the 0.4 s fade.
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(3.0f, 3.0f, 3.0f), "easeType", "easeOutBack", "time", 0.45f, "oncompletetarget", this.gameObject, "oncomplete", "Dispose"));
    }

    public void Dispose()
    {
        base.Dispose();
        Destroy(this.gameObject);
    }

}
