/// <summary>
/// An empty Sprite subclass, used as the star type that Effect_StarRadius clones.
/// </summary>
public class Star_Small : Sprite
{
    public Star_Small()
    {
    }
}
