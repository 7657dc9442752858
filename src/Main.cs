/*
    * 只根据步骤播不同的特效
*/
using System.Collections;
using UnityEngine;

/// <summary>
/// Effect test bench: OnGUI draws five buttons, each spawning an effect prefab as a child of this
/// object.
/// </summary>
public class Main : MonoBehaviour
{
    public IntervalTimer TimerLink;

    public GameObject Exp1_bouns;

    public Effect_StarRadius StarRadius_link;

    public Effect_starDis StarDis_link;

    public Sprite empty_link;

    public Effect_RowBomb RowBomb_link;

    private Spline spX;
    private Spline spY;
    private IntervalTimer moving2;
    private Sprite empty_obj;
    /// <summary>
    /// The moving star's scale at percent 1; OnMoveFonting shrinks it linearly from 1 toward this
    /// value.
    /// </summary>
    private float MaxScale = 0.8f;

    void OnGUI()
    {
        //d1
        Rect button_start = new Rect(0.1f * Screen.width, 0.05f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);
        if (GUI.Button(button_start, "Test Exp1"))
        {
            ShowExplision1Effect(new Vector3(0, 0, 0));
        }

        //d2
        Rect button_pause = new Rect(0.1f * Screen.width, 0.175f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);
        if (GUI.Button(button_pause, "Start_Radio"))
        {
            ShowStarRadius(new Vector3(0, 0, 0));
        }

        //d3
        Rect button_resume = new Rect(0.1f * Screen.width, 0.30f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);
        if (GUI.Button(button_resume, "Star_line"))
        {
            MoveSprittToDispose();
        }

        //d5
        Rect button_switch = new Rect(0.1f * Screen.width, 0.42f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);
        if (GUI.Button(button_switch, "RowBombExp"))
        {
            ShowRowExp(1);
        }
        //d6
        Rect button_switch2 = new Rect(0.1f * Screen.width, 0.54f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);
        if (GUI.Button(button_switch2, "ColBombExp"))
        {
            ShowRowExp(2);
        }
    }

    /*
     * 爆炸和粉碎
     */
    public void ShowExplision1Effect(Vector3 postion)
    {
        // The effect is placed at the given world position and drawn on the "Effect" sorting
        // layer.
        GameObject bonus = (GameObject)Instantiate(Exp1_bouns, new Vector3(postion.x, postion.y, postion.z), Quaternion.identity);
        bonus.transform.parent = this.transform;
        bonus.renderer.sortingLayerName = "Effect";
    }

    /*
     * Star Radius爆炸特效
     * */
    public void ShowStarRadius(Vector3 postion)
    {
        Effect_StarRadius StarRadius = (Effect_StarRadius)Instantiate(StarRadius_link, new Vector3(postion.x, postion.y, postion.z), Quaternion.identity);
        StarRadius.transform.parent = this.transform;
        StarRadius.renderer.sortingLayerName = "Effect";
        // init runs only after parenting and the sorting layer are set.
        StarRadius.init();
    }



    /*
     * 分裂的星星
     */
    public void MoveSprittToDispose()
    {
        // Only one moving star can exist at a time. Clicks are ignored until OnMoveFontComplete
        // clears empty_obj.
        if (empty_obj != null)
        {
            return;
        }

        empty_obj = (Sprite)Instantiate(empty_link);
        empty_obj.transform.parent = this.transform;
        Vector3 target_spot = new Vector3(-1, -2, 0);
        Vector3 toSpot = new Vector3(1, 2, 0);
        float _startTime = 1f;
        float _duration = 4f;
        float _angle_space = 2f;
        float _c_start_angle = 0;
        float _c_size_scale = 1.08f;
        float _c_pos_midScale = 1.05f;
        float _randMax_size_offset = 1;
        float _randMax_mid_offset = 0;

        bool _c_size = true;
        bool _c_alpha = true;
        bool _c_rotation = true;


        //-------------------
        float _c_angle = UnityEngine.Random.Range(0, _angle_space);


        // Straight-line distance between the two points in Unity units: (-1,-2) to (1,2) gives
        // sqrt(4+16) ≈ 4.47.
        float dis = Mathf.Sqrt((toSpot.x - target_spot.x) * (toSpot.x - target_spot.x) + (toSpot.y - target_spot.y) * (toSpot.y - target_spot.y));

        // The duration scales with distance and is clamped to [0.4, _startTime]: 1 * 4.47 / 4 ≈
        // 1.12 is clamped down to 1.
        float newtime = (_startTime * dis) / _duration;

        if (newtime < 0.4f)
        {
            newtime = 0.4f;
        }
        else if (newtime > _startTime)
        {
            newtime = _startTime;
        }


        //负数为左，整数为右
        float startX = CoordinateSystem.UnityXToFlashX(target_spot.x * 100);
        // Unity units are multiplied by 100 before conversion to Flash space, and OnMoveFonting
        // divides by 100 after converting back.
        float startY = CoordinateSystem.UnityYToFlashY(target_spot.y * 100);
        float endX = CoordinateSystem.UnityXToFlashX(toSpot.x * 100);
        float endY = CoordinateSystem.UnityYToFlashY(toSpot.y * 100);



        // The control point lies on the start-end line, reaching past start: mid = (start - end) *
        // factor + end. For x the factor is 1.08 plus a random value in [-1, 1], so the point can
        // fall anywhere from 0.08 of the span beyond end's side up to 2.08 spans. For y the random
        // range is 0, so the factor is fixed at 1.05.
        float midX = (-endX + startX) * (_c_size_scale + UnityEngine.Random.Range(-_randMax_size_offset, _randMax_size_offset)) + endX;
        float midY = (-endY + startY) * (_c_pos_midScale + UnityEngine.Random.Range(-_randMax_mid_offset, _randMax_mid_offset)) + endY;

        // Stored in fields because OnMoveFonting samples both curves on every tick.
        spX = new Spline(startX, midX, endX);
        spY = new Spline(startY, midY, endY);

        Hashtable _hash = new Hashtable();
        _hash.Add("endX", endX);
        _hash.Add("endY", endY);
        _hash.Add("angle", _c_angle);
        _hash.Add("c_size", _c_size);
        _hash.Add("c_alpha", _c_alpha);
        _hash.Add("c_rotation", _c_rotation);

        // Created once and reused while a run lasts. OnMoveFontComplete disposes it and sets the
        // field to null, so the next run builds a fresh timer.
        if (moving2 == null)
        {
            moving2 = (IntervalTimer)Instantiate(TimerLink);
            moving2.transform.parent = this.transform;
            moving2.name = "Timer_" + IntervalTimer.ID;
            moving2.ClearInterval();
        }
        // OnMoveFonting reads a "Percent" value that _hash does not contain, so the timer supplies
        // it on each tick.
        moving2.StartIntervalLoopInTimer("OnMoveFonting", _hash, this.gameObject, "OnMoveFontComplete", null, newtime, _c_start_angle);
    }

    public void OnMoveFonting(Hashtable Para)
    {
        float _percent = (float)Para["Percent"];
        float _angle = (float)Para["angle"];
        bool _c_size = (bool)Para["c_size"];
        bool _c_alpha = (bool)Para["c_alpha"];
        bool _c_rotation = (bool)Para["c_rotation"];

        float newX = spX.getPoint(_percent);
        float newY = spY.getPoint(_percent);

        float tmp_x = CoordinateSystem.FlashXToUnityX(newX) / 100;
        float tmp_y = CoordinateSystem.FlashYToUnityY(newY) / 100;

        empty_obj.transform.position = new Vector3(tmp_x, tmp_y, 0);

        if (_c_size)
        {
            // Scale falls linearly from 1 at percent 0 to MaxScale at percent 1; at 0.5 it is 1 -
            // 0.5 * 0.2 = 0.9. Alpha tracks the scale only when c_size is also on.
            float _currentScale = 1 - (_percent * (1 - MaxScale));
            empty_obj.transform.localScale = new Vector3(_currentScale, _currentScale, _currentScale);

            if (_c_alpha)
            {
                empty_obj.alpha = _currentScale;
            }
        }

        if (_c_rotation)
        {
            // Angle = 90 * (1 - 2 * angle) * percent. With angle random in [0, 2), the final turn
            // lies between just above -270 and 90 degrees.
            float _ro = 90 * (1 - _angle - _angle) * _percent;
            empty_obj.transform.eulerAngles = new Vector3(0, 0, _ro);
        }

        // Each tick leaves a trail star at the star's current position.
        CreateDisStar(tmp_x, tmp_y);
    }

    public void OnMoveFontComplete(Hashtable Para)
    {

        // Clears both empty_obj and moving2, so MoveSprittToDispose can start a new run.
        moving2.ClearInterval();
        float endX = (float)Para["endX"];
        float endY = (float)Para["endY"];
        empty_obj.transform.position = new Vector3(CoordinateSystem.FlashXToUnityX(endX) / 100, CoordinateSystem.FlashYToUnityY(endY) / 100, 0);
        empty_obj.transform.localScale = new Vector3(MaxScale, MaxScale, MaxScale);

        Destroy(empty_obj.gameObject);
        empty_obj = null;

        moving2.Dispose();
        moving2 = null;
    }

    public void CreateDisStar(float tmp_x, float tmp_y)
    {
        Effect_starDis starDis = (Effect_starDis)Instantiate(StarDis_link);
        starDis.transform.parent = this.transform;
        starDis.transform.position = new Vector3(tmp_x, tmp_y, 0);

        Hashtable Para = new Hashtable();
        Para.Add("Type", 0);
        Para.Add("Scale_begin", 0.3f);
        Para.Add("Scale_Cha", 0.06f);
        Para.Add("ShowPer", 0);
        Para.Add("power_direct", 1);
        Para.Add("power_add", -0.04f);
        starDis.init(Para);
    }

    /*
     * row,col bomb
     */
    public void ShowRowExp(int Type)
    {
        // Type is 1 from the row button and 2 from the column button; the bomb is placed at the
        // world origin.
        Effect_RowBomb bomb = (Effect_RowBomb)Instantiate(RowBomb_link);
        bomb.transform.parent = this.transform;
        
        bomb.transform.position = new Vector3(0, 0, 0);
        bomb.init(Type);
    }
    
}
