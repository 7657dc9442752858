/// <summary>
/// Spawns one sprite from the Bg prefab list that drifts along one axis, spins and shrinks until it
/// vanishes. init reads options from a Hashtable and randomizes size, shrink rate, spin and drift
/// speed. It then either starts the per-frame UpdateEffectBegin or disposes at once, so only some
/// spawns are ever seen. pos_tmp holds the coordinate on the drifting axis, which power_direct
/// picks: 1 moves along y, and any other value moves along x.
/// </summary>
public class Effect_starDis : Sprite
{
    private float pos_tmp;

    private float Rot;

    public UnityEngine.GameObject[] Bg;

    private UnityEngine.GameObject BG;

    private float Rot_add = 12f;

    private float Scale = 1f;

    private float Scale_add = 0.04f;

    private float pos_add = -0.04f;

    private int power_direct = 1;

    public Effect_starDis()
    {

    }

    public void init(System.Collections.Hashtable Para)
    {
        // Type is required and indexes Bg. ShowPer defaults to 5, and power_add is read only when
        // power_direct is given.
        int type = (int)Para["Type"];
        int showPercent = 5;
        if (Para.ContainsKey("ShowPer"))
        {
            showPercent = (int)Para["ShowPer"];
        }
        if (Para.ContainsKey("power_direct"))
        {
            power_direct = (int)Para["power_direct"];
            pos_add = (float)Para["power_add"];
        }
        float scaleBegin = 0.25f;
        if (Para.ContainsKey("Scale_begin"))
        {
            scaleBegin = (float)Para["Scale_begin"];
        }
        float scaleRange = 0.16f;
        if (Para.ContainsKey("Scale_Cha"))
        {
            scaleRange = (float)Para["Scale_Cha"];
        }
        // The start scale is scaleBegin plus or minus half of it, so the default 0.25 lands
        // between 0.125 and 0.375.
        Scale = scaleBegin + UnityEngine.Random.Range(-scaleBegin / 2f, scaleBegin / 2f);
        BG = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(Bg[type]);
        BG.transform.parent = base.transform;
        BG.transform.position = new UnityEngine.Vector3(base.transform.position.x, base.transform.position.y, 0f);
        Scale_add = 0.02f + UnityEngine.Random.Range(0f, scaleRange);
        if (pos_add > 0f)
        {
            // Adds up to half again of the drift speed while keeping its sign, so -0.04 becomes a
            // value between -0.06 and -0.04.
            pos_add = pos_add + UnityEngine.Random.Range(0f, pos_add / 2f);
        }
        else
        {
            pos_add = pos_add + UnityEngine.Random.Range(pos_add / 2f, 0f);
        }
        // Spin works out to between 9 and 14 degrees per frame.
        Rot_add = 8f + UnityEngine.Random.Range(1f, 6f);
        base.transform.localScale = new UnityEngine.Vector3(Scale, Scale, Scale);
        // The integer Range returns 0 to 9, so the effect shows only on draws above showPercent.
        // The default of 5 shows on 4 of 10 draws, and 0 shows on 9 of 10.
        if (UnityEngine.Random.Range(0, 10) > showPercent)
        {
            float offsetRadius = 0.3f;
            // The sine of an angle between 0 and pi lies between 0 and 1, so both offsets push up
            // and to the right by at most 0.3.
            float newX = base.transform.position.x + offsetRadius * UnityEngine.Mathf.Sin(UnityEngine.Random.Range(0f, 1f) * UnityEngine.Mathf.PI);
            float newY = base.transform.position.y + offsetRadius * UnityEngine.Mathf.Sin(UnityEngine.Random.Range(0f, 1f) * UnityEngine.Mathf.PI);
            if (power_direct == 1)
            {
                pos_tmp = newY;
            }
            else
            {
                pos_tmp = newX;
            }
            base.transform.position = new UnityEngine.Vector3(newX, newY, 0f);
            onEnterFrame("UpdateEffectBegin", null);
        }
        else
        {
            Dispose();
        }
    }

    public void UpdateEffectBegin()
    {
        pos_tmp = pos_tmp + pos_add;
        if (power_direct == 1)
        {
            base.transform.position = new UnityEngine.Vector3(base.transform.position.x, pos_tmp, 0f);
        }
        else
        {
            base.transform.position = new UnityEngine.Vector3(pos_tmp, base.transform.position.y, 0f);
        }
        Rot = Rot + Rot_add;
        base.transform.eulerAngles = new UnityEngine.Vector3(0f, 0f, Rot);
        Scale = Scale - Scale_add;
        base.transform.localScale = new UnityEngine.Vector3(Scale, Scale, Scale);
        // Shrinking is linear. For example, scale 0.25 with a rate of 0.1 reaches -0.05 on the
        // third frame, and the effect is then disposed.
        if (Scale < 0.01f)
        {
            RemoveEnterFrame();
            Dispose();
        }
    }

    public void Dispose()
    {
        base.Dispose();
        UnityEngine.Object.Destroy(base.gameObject);
    }
}
