/// <summary>
/// Shows a score number that flies from a start position to an end position along a curved path and
/// then announces its arrival. init sets the text and picks a flight time from the distance. It
/// then builds one Spline per axis in Flash-style coordinates, using a randomized control point.
/// Finally it starts an IntervalTimer that calls OnMoveFonting on each tick and OnMoveFontComplete
/// at the end. On completion the number snaps to the target, dispatches FLY_SCORE_END carrying the
/// score, and destroys itself.
/// </summary>
public class FlyScore_style : Sprite
{
    public IntervalTimer TimerLink;

    public GameScoreScript Txt;

    private IntervalTimer moving2;

    private Spline spX;

    private Spline spY;

    private int Score;

    private float MaxScale = 0.8f;

    public FlyScore_style()
    {

    }

    public void init(int score, UnityEngine.Vector3 b_pos, UnityEngine.Vector3 e_pos, System.Collections.Hashtable Para)
    {
        Score = score;
        Txt.init();
        Txt.setNumber(score);
        float maxTime = 1f;
        if (Para.ContainsKey("maxTime"))
        {
            maxTime = (float)Para["maxTime"];
        }
        float speed = 4f;
        float angleRange = 2f;
        float delay = 0f;
        if (Para.ContainsKey("delay"))
        {
            delay = (float)Para["delay"];
        }
        float ctrlFactorX = 1.02f;
        float ctrlFactorY = 1.04f;
        float randX = 0.2f;
        float randY = 0.2f;
        bool c_size = false;
        bool c_alpha = false;
        bool c_rotation = false;
        float angle = UnityEngine.Random.Range(0f, angleRange);
        float distance = UnityEngine.Mathf.Sqrt((e_pos.x - b_pos.x) * (e_pos.x - b_pos.x) + (e_pos.y - b_pos.y) * (e_pos.y - b_pos.y));
        // Flight time grows with distance at 4 units per maxTime and is clamped to the range 0.4
        // to maxTime. With maxTime 1, a distance of 2 gives 0.5, and a distance of 1 gives 0.25,
        // which is raised to 0.4. The lower bound is checked first, so it wins if maxTime is below
        // 0.4.
        float duration = maxTime * distance / speed;
        if (duration < 0.4f)
        {
            duration = 0.4f;
        }
        else if (duration > maxTime)
        {
            duration = maxTime;
        }
        // Unity positions are multiplied by 100 before conversion, and OnMoveFonting divides by
        // 100 after converting back.
        float startX = CoordinateSystem.UnityXToFlashX(b_pos.x * 100f);
        float startY = CoordinateSystem.UnityYToFlashY(b_pos.y * 100f);
        float endX = CoordinateSystem.UnityXToFlashX(e_pos.x * 100f);
        float endY = CoordinateSystem.UnityYToFlashY(e_pos.y * 100f);
        // The control point lies on the line from the end through the start, at factor times that
        // span measured from the end. Start 0, end 100 and factor 1.02 give -2, just behind the
        // start, while a factor under 1 puts the point between them.
        float ctrlX = (-endX + startX) * (ctrlFactorX + UnityEngine.Random.Range(-randX, randX)) + endX;
        float ctrlY = (-endY + startY) * (ctrlFactorY + UnityEngine.Random.Range(-randY, randY)) + endY;
        spX = new Spline(startX, ctrlX, endX);
        spY = new Spline(startY, ctrlY, endY);
        System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
        hashtable.Add("endX", endX);
        hashtable.Add("endY", endY);
        hashtable.Add("angle", angle);
        // All three flags are false here, so OnMoveFonting only moves the number.
        hashtable.Add("c_size", c_size);
        hashtable.Add("c_alpha", c_alpha);
        hashtable.Add("c_rotation", c_rotation);
        // The timer is created once as a child and reused if init runs again.
        if (moving2 == null)
        {
            moving2 = (IntervalTimer)UnityEngine.Object.Instantiate(TimerLink);
            moving2.gameObject.transform.parent = base.gameObject.transform;
            moving2.gameObject.name = "Timer_" + IntervalTimer.ID;
            moving2.ClearInterval();
        }
        base.gameObject.transform.position = new UnityEngine.Vector3(b_pos.x, b_pos.y, 0f);
        moving2.StartIntervalLoopInTimer("OnMoveFonting", hashtable, base.gameObject, "OnMoveFontComplete", null, duration, delay);
    }

    public void OnMoveFonting(System.Collections.Hashtable Para)
    {
        // Percent is expected in the table alongside the keys init added, and is read as the
        // fraction of the flight completed.
        float percent = (float)Para["Percent"];
        float angle = (float)Para["angle"];
        bool changeSize = (bool)Para["c_size"];
        bool changeAlpha = (bool)Para["c_alpha"];
        bool changeRotation = (bool)Para["c_rotation"];
        float pointX = spX.getPoint(percent);
        float pointY = spY.getPoint(percent);
        float x = CoordinateSystem.FlashXToUnityX(pointX) / 100f;
        float y = CoordinateSystem.FlashYToUnityY(pointY) / 100f;
        base.gameObject.transform.position = new UnityEngine.Vector3(x, y, 0f);
        if (changeSize)
        {
            // Shrinks linearly from 1 at the start to MaxScale at the end.
            float scale = 1f - percent * (1f - MaxScale);
            base.gameObject.transform.localScale = new UnityEngine.Vector3(scale, scale, scale);
            if (changeAlpha)
            {
                alpha = scale;
            }
        }
        if (changeRotation)
        {
            // The turn grows with progress; an angle of 0.25 gives 45 degrees times percent.
            float z = 90f * (1f - 2f * angle) * percent;
            base.gameObject.transform.eulerAngles = new UnityEngine.Vector3(0f, 0f, z);
        }
    }

    public void OnMoveFontComplete(System.Collections.Hashtable Para)
    {
        moving2.ClearInterval();
        float x = (float)Para["endX"];
        float y = (float)Para["endY"];
        base.gameObject.transform.position = new UnityEngine.Vector3(CoordinateSystem.FlashXToUnityX(x) / 100f, CoordinateSystem.FlashYToUnityY(y) / 100f, 0f);
        base.gameObject.transform.localScale = new UnityEngine.Vector3(MaxScale, MaxScale, MaxScale);
        moving2.Dispose();
        // The event is sent before Dispose, while this object still exists.
        dispatch(GameEvent.FLY_SCORE_END, new FlyEvent(Score));
        Dispose();
    }

    public void Dispose()
    {
        base.Dispose();
        UnityEngine.Object.Destroy(base.gameObject);
    }
}
