/// <summary>
/// Holds FLY_SCORE_END, a shared static event-name string.
/// </summary>
public class GameEvent 
{
	public static string FLY_SCORE_END="flyscoreend";
}
