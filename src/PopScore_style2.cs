/// <summary>
/// A PopScore_style variant whose init simply forwards to the base init, with an extra addObj slot.
/// </summary>
public class PopScore_style2 : PopScore_style
{
    public UnityEngine.GameObject addObj;

    public PopScore_style2()
    {

    }

    public new void init(int score)
    {
        base.init(score);
    }
}
