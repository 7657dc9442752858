/// <summary>
/// Acts as the moving body of a trail. init creates a head child, ChangePos and SetHeadEulerAngles
/// let TrailLine1 move the trail and aim the head, and ReadyToDispose destroys both half a second
/// after it is called. CreateDisStar spawns a drifting Effect_starDis at a given point, without
/// parenting it.
/// </summary>
public class TrailLine_style : UnityEngine.MonoBehaviour
{
    public Effect_starDis StarDis_link;

    public UnityEngine.GameObject TrailHead_link;

    private UnityEngine.GameObject TrailHeadObj;

    public TrailLine_style()
    {

    }

    public void init()
    {
        TrailHeadObj = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(TrailHead_link);
        TrailHeadObj.transform.parent = base.gameObject.transform;
    }

    public void ChangePos(float pox, float poy)
    {
        base.gameObject.transform.position = new UnityEngine.Vector3(pox, poy, 0f);
    }

    public void SetHeadEulerAngles(float angle)
    {
        TrailHeadObj.transform.eulerAngles = new UnityEngine.Vector3(0f, 0f, angle);
    }

    public void ReadyToDispose()
    {
        StartCoroutine(Dispose());
    }

    public void CreateDisStar(float tmp_x, float tmp_y, float pow_add)
    {
        Effect_starDis effect_starDis = (Effect_starDis)UnityEngine.Object.Instantiate(StarDis_link);
        effect_starDis.gameObject.transform.position = new UnityEngine.Vector3(tmp_x, tmp_y, 0f);
        System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
        hashtable.Add("Type", 1);
        // ShowPer 0 makes the star show on 9 of 10 calls, and Scale_Cha 0.001 keeps the shrink
        // rate near 0.02 per frame. power_direct 1 makes it drift vertically by pow_add plus up to
        // half as much again.
        hashtable.Add("ShowPer", 0);
        hashtable.Add("Scale_Cha", 0.001f);
        hashtable.Add("power_direct", 1);
        hashtable.Add("power_add", pow_add);
        effect_starDis.init(hashtable);
    }

    private System.Collections.IEnumerator Dispose()
    {
        // Destruction of the head and the trail waits half a second after ReadyToDispose is
        // called.
        yield return new UnityEngine.WaitForSeconds(0.5f);
        UnityEngine.Object.Destroy(TrailHeadObj.gameObject);
        UnityEngine.Object.Destroy(base.gameObject);
    }
}
