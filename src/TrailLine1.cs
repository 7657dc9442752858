/// <summary>
/// Moves a separate TrailLine_style object from a start point to an end point along a curved path,
/// turning its head to face the direction of travel. init creates the trail and picks a flight time
/// from the distance. It then builds one Spline per axis in Flash-style coordinates, using a
/// randomized control point. Finally it starts an IntervalTimer that calls OnMoveFonting on each
/// tick and OnMoveFontComplete at the end. The trail is not parented to this object, so it outlives
/// this object's Dispose and removes itself half a second later.
/// </summary>
public class TrailLine1 : Sprite
{
    public IntervalTimer TimerLink;

    public TrailLine_style TrailLine_Link;

    private IntervalTimer moving2;

    private Spline spX;

    private Spline spY;

    private float MaxScale = 0.8f;

    private TrailLine_style TrailLineObj;

    private float old_x;

    private float old_y;

    private int tmpNum;

    public TrailLine1()
    {

    }

    public void init(UnityEngine.Vector3 b_pos, UnityEngine.Vector3 e_pos)
    {
        // Created without a parent and kept as the object that actually moves; this object only
        // drives it.
        TrailLineObj = (TrailLine_style)UnityEngine.Object.Instantiate(TrailLine_Link);
        TrailLineObj.init();
        // old_x and old_y hold the last sampled point, which the heading calculation uses.
        old_x = b_pos.x;
        old_y = b_pos.y;
        float maxTime = 1f;
        float speed = 4f;
        float angleRange = 2f;
        float delay = 0f;
        float ctrlFactorX = 1.05f;
        float ctrlFactorY = 1.04f;
        float randX = 0.5f;
        float randY = 0.5f;
        bool c_size = false;
        bool c_alpha = false;
        bool c_rotation = false;
        float angle = UnityEngine.Random.Range(0f, angleRange);
        float distance = UnityEngine.Mathf.Sqrt((e_pos.x - b_pos.x) * (e_pos.x - b_pos.x) + (e_pos.y - b_pos.y) * (e_pos.y - b_pos.y));
        // Uses the same clamp as the score flight: a distance of 2 at speed 4 with maxTime 1 gives
        // 0.5 seconds, and anything under 0.4 is raised to 0.4.
        float duration = maxTime * distance / speed;
        if (duration < 0.4f)
        {
            duration = 0.4f;
        }
        else if (duration > maxTime)
        {
            duration = maxTime;
        }
        float startX = CoordinateSystem.UnityXToFlashX(b_pos.x * 100f);
        float startY = CoordinateSystem.UnityYToFlashY(b_pos.y * 100f);
        float endX = CoordinateSystem.UnityXToFlashX(e_pos.x * 100f);
        float endY = CoordinateSystem.UnityYToFlashY(e_pos.y * 100f);
        // The control point is the end plus (start minus end) times a factor of about 0.55 to
        // 1.55, so it can fall between the points or behind the start. Start 0, end 100 and factor
        // 1.05 give -5.
        float ctrlX = (-endX + startX) * (ctrlFactorX + UnityEngine.Random.Range(-randX, randX)) + endX;
        float ctrlY = (-endY + startY) * (ctrlFactorY + UnityEngine.Random.Range(-randY, randY)) + endY;
        spX = new Spline(startX, ctrlX, endX);
        spY = new Spline(startY, ctrlY, endY);
        System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
        hashtable.Add("endX", endX);
        hashtable.Add("endY", endY);
        hashtable.Add("angle", angle);
        hashtable.Add("c_size", c_size);
        hashtable.Add("c_alpha", c_alpha);
        hashtable.Add("c_rotation", c_rotation);
        if (moving2 == null)
        {
            moving2 = (IntervalTimer)UnityEngine.Object.Instantiate(TimerLink);
            moving2.gameObject.transform.parent = base.gameObject.transform;
            moving2.gameObject.name = "Timer_" + IntervalTimer.ID;
            moving2.ClearInterval();
        }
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
        TrailLineObj.gameObject.transform.position = new UnityEngine.Vector3(x, y, 0f);
        TrailLineObj.ChangePos(x, y);
        tmpNum++;
        // The heading is updated every second tick, using the direction since the last sampled
        // point: a move from (0, 0) to (1, 1) gives 45 degrees.
        if (tmpNum == 2)
        {
            tmpNum = 0;
            // Atan2 gives radians; Rad2Deg converts them to degrees for the z rotation.
            TrailLineObj.SetHeadEulerAngles(UnityEngine.Mathf.Atan2(y - old_y, x - old_x) * UnityEngine.Mathf.Rad2Deg);
            old_x = x;
            old_y = y;
        }
    }

    public void OnMoveFontComplete(System.Collections.Hashtable Para)
    {
        moving2.ClearInterval();
        float x = (float)Para["endX"];
        float y = (float)Para["endY"];
        TrailLineObj.gameObject.transform.position = new UnityEngine.Vector3(CoordinateSystem.FlashXToUnityX(x) / 100f, CoordinateSystem.FlashYToUnityY(y) / 100f, 0f);
        // The trail is snapped to the end point first, then told to destroy itself after its
        // delay.
        TrailLineObj.ReadyToDispose();
        moving2.Dispose();
        // Cleared so that a later init would create a new timer.
        moving2 = null;
        Dispose();
    }

    public void Dispose()
    {
        TrailLineObj = null;
        base.Dispose();
        UnityEngine.Object.Destroy(base.gameObject);
    }
}
