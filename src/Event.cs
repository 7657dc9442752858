/// <summary>
/// Holds the name string of a mouse-up event as a shared static value.
/// </summary>
public class Event
{
    public static string EVENT_MOUSE_UP = "mouse_up";

    public Event()
    {

    }
}
