/// <summary>
/// Draws a ring of Star_Small copies around this object that spins while its radius shrinks at a
/// growing rate, plus one central star that becomes more opaque as the ring closes. init sets up
/// the name table and hands UpdateEffectBegin to onEnterFrame. Once the ring is nearly closed, that
/// method swaps itself for UpdateEffectEnd, which fades the center and then disposes the effect.
/// Ring stars are cached in NameTable by name, so each frame repositions existing stars instead of
/// creating new ones.
/// </summary>
public class Effect_StarRadius : Sprite
{
    public Star_Small StarObj;

    private float angle;
    /// <summary>
    /// Maps "obj_" plus a position index around the ring to the star created for that position.
    /// </summary>
    private System.Collections.Hashtable NameTable;
    private Star_Small center;
    private float radius = 1.8f;
    private float step = 0.03f;

    public Effect_StarRadius()
    {

    }

    public void init()
    {
        DalayTime = 0.03f;
        NameTable = new System.Collections.Hashtable();
        onEnterFrame("UpdateEffectBegin", null);
    }
    public void UpdateEffectBegin()
    {
        // Growing the shrink amount each frame makes the ring close faster. step is 0.036 on the
        // first frame and 0.138 on the eighteenth, when radius has fallen to about 0.234.
        step = step + 0.006f;
        radius = radius - step;
        // A twentieth of a turn per frame, so the ring rotates a full circle every twenty frames.
        angle = angle + UnityEngine.Mathf.PI / 10f;
        // With the numbers above, this first holds on the eighteenth frame, since 0.234 minus
        // 0.138 is under 0.1. The ring loop below still runs once more in this frame.
        if (radius - step <= 0.1f)
        {
            RemoveEnterFrame();
            onEnterFrame("UpdateEffectEnd", null);
        }

        int index = 0;
        for (float theta = angle; theta < angle + 2f * UnityEngine.Mathf.PI; theta += UnityEngine.Mathf.PI / 8f)
        {
            index++;
            float offsetY = radius * UnityEngine.Mathf.Sin(theta);
            float offsetX = radius * UnityEngine.Mathf.Cos(theta);
            // A star is only created on its first visit and keeps its prefab pose until the next
            // frame, when the else branch places it on the ring.
            if (!NameTable.Contains("obj_" + index))
            {
                Star_Small star_Small = (Star_Small)UnityEngine.Object.Instantiate(StarObj);
                star_Small.gameObject.renderer.sortingLayerName = "Effect";
                star_Small.gameObject.transform.parent = base.gameObject.transform;
                star_Small.gameObject.name = "obj_" + index;
                NameTable.Add(star_Small.gameObject.name, star_Small);
            }
            else
            {
                Star_Small star_Small = (Star_Small)NameTable["obj_" + index];
                star_Small.gameObject.renderer.sortingLayerName = "Effect";
                star_Small.gameObject.transform.localPosition = new UnityEngine.Vector3(offsetX, offsetY, 0f);
                // Opacity follows the radius, so the ring fades as it closes: a radius of 1.25
                // gives 0.5.
                star_Small.alpha = radius / 2.5f;
                star_Small.gameObject.transform.localScale = new UnityEngine.Vector3(0.3f, 0.3f, 0.3f);
            }
            if (center == null)
            {
                center = (Star_Small)UnityEngine.Object.Instantiate(StarObj);
                center.gameObject.renderer.sortingLayerName = "Effect";
                center.gameObject.transform.localScale = new UnityEngine.Vector3(0.5f, 0.5f, 0.5f);
                center.gameObject.transform.parent = base.gameObject.transform;
                center.gameObject.transform.position = new UnityEngine.Vector3(base.gameObject.transform.position.x, base.gameObject.transform.position.y, 0f);
                center.alpha = 0.05f;
            }
            else
            {
                // The center becomes more opaque as the ring shrinks; at radius 0.3 it is set to
                // 0.3.
                center.alpha = 0.6f - radius;
            }
        }
    }

    public void UpdateEffectEnd()
    {
        // Opacity drops by 0.1 per frame until it is below 0.01, and then the whole effect is torn
        // down.
        center.alpha = center.alpha - 0.1f;
        if (center.alpha < 0.01f)
        {
            RemoveEnterFrame();
            Dispose();
        }
    }

    public void Dispose()
    {
        NameTable = null;
        base.Dispose();
        // Ring and center stars are parented to this object, so destroying it removes them too.
        UnityEngine.Object.Destroy(base.gameObject);
    }
}
