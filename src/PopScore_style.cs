/// <summary>
/// Pops a score number into view, lets it rise and flicker briefly, then shrinks it away and
/// destroys it. Either init or init2 sets the text and starts an iTween scale-up from zero, whose
/// completion calls ScoreShow. ScoreShow hands updateFrame to onEnterFrame, and on frame 12
/// updateFrame starts an iTween scale-down whose completion calls Dispose. init2 can also add a
/// label prefab picked from disTxt_link next to the number.
/// </summary>
public class PopScore_style : BaseSprite
{
    public GameScoreScript Txt;

    public UnityEngine.GameObject[] disTxt_link;

    [UnityEngine.HideInInspector]
    public UnityEngine.GameObject DisTxt;

    private int frame;

    private float y1;

    /// <summary>
    /// This is the rise per frame; it shrinks by Jian_add each frame, so the upward motion slows.
    /// </summary>
    private float yJian = 0.015f;

    private float Jian_add = 0.0004f;

    private int s_t;

    public PopScore_style()
    {

    }

    public void init(int score)
    {
        Txt.init();
        Txt.setNumber(score);
        y1 = base.gameObject.transform.position.y;
        DalayTime = 0.05f;
        // Scales up from zero to the current scale over 0.3 seconds with an overshoot, then calls
        // ScoreShow on this object.
        iTween.ScaleFrom(base.gameObject, iTween.Hash("scale", new UnityEngine.Vector3(0f, 0f, 0f), "easeType", "easeOutBack", "time", 0.3f, "oncompletetarget", base.gameObject, "oncomplete", "ScoreShow"));
    }

    public void init2(string Dis, int Num)
    {
        // Combo uses disTxt_link[0], Chain uses [1] and Coin uses [2], and any other text adds no
        // label. When a label is added, the number moves 0.48 to the right.
        if (Dis == "Chain")
        {
            DisTxt = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(disTxt_link[1]);
            DisTxt.transform.parent = base.gameObject.transform;
            DisTxt.transform.position = new UnityEngine.Vector3(base.gameObject.transform.position.x, base.gameObject.transform.position.y, base.gameObject.transform.position.z);
            Txt.gameObject.transform.position = new UnityEngine.Vector3(Txt.gameObject.transform.position.x + 0.48f, Txt.gameObject.transform.position.y, 0f);
        }
        else if (Dis == "Combo")
        {
            DisTxt = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(disTxt_link[0]);
            DisTxt.transform.parent = base.gameObject.transform;
            DisTxt.transform.position = new UnityEngine.Vector3(base.gameObject.transform.position.x, base.gameObject.transform.position.y, base.gameObject.transform.position.z);
            Txt.gameObject.transform.position = new UnityEngine.Vector3(Txt.gameObject.transform.position.x + 0.48f, Txt.gameObject.transform.position.y, 0f);
        }
        else
        {
            if (Dis == "Coin")
            {
                DisTxt = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(disTxt_link[2]);
                DisTxt.transform.parent = base.gameObject.transform;
                DisTxt.transform.position = new UnityEngine.Vector3(base.gameObject.transform.position.x, base.gameObject.transform.position.y, base.gameObject.transform.position.z);
                Txt.gameObject.transform.position = new UnityEngine.Vector3(Txt.gameObject.transform.position.x + 0.48f, Txt.gameObject.transform.position.y, 0f);
            }
        }
        // A Num of zero or less leaves the text as it was.
        if (Num > 0)
        {
            Txt.init();
            Txt.setNumber(Num);
        }
        y1 = base.gameObject.transform.position.y;
        DalayTime = 0.05f;
        iTween.ScaleFrom(base.gameObject, iTween.Hash("scale", new UnityEngine.Vector3(0f, 0f, 0f), "easeType", "easeOutBack", "time", 0.3f, "oncompletetarget", base.gameObject, "oncomplete", "ScoreShow"));
    }

    public void ScoreShow()
    {
        onEnterFrame("updateFrame", null);
    }

    public void updateFrame()
    {
        yJian -= Jian_add;
        // Over the 12 frames, the rise per frame falls from 0.0146 to 0.0102, for a total climb of
        // about 0.149.
        y1 += yJian;
        base.gameObject.transform.position = new UnityEngine.Vector3(base.gameObject.transform.position.x, y1, base.gameObject.transform.position.z);
        frame++;
        // Frames 9 to 11 jitter the scale between 0.9 and 1.05 and the opacity between 0.9 and
        // 1.0.
        if (frame > 8 && frame < 12)
        {
            float scale = 0.95f + UnityEngine.Random.Range(-0.05f, 0.1f);
            alpha = 0.95f + UnityEngine.Random.Range(-0.05f, 0.05f);
            base.gameObject.transform.localScale = new UnityEngine.Vector3(scale, scale, scale);
        }
        else if (frame == 12)
        {
            RemoveEnterFrame();
            // Per-frame updates stop here, and the 0.3 second scale-down to zero then calls
            // Dispose.
            iTween.ScaleTo(base.gameObject, iTween.Hash("scale", new UnityEngine.Vector3(0f, 0f, 0f), "easeType", "easeInBack", "time", 0.3f, "oncompletetarget", base.gameObject, "oncomplete", "Dispose"));
        }
    }

    public void Dispose()
    {
        base.Dispose();
        UnityEngine.Object.Destroy(base.gameObject);
    }
}
