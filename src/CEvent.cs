/// <summary>
/// Event handed to data handlers; data is whatever was dispatched with the event.
/// </summary>
public class CEvent
{
	public object data;

	public CEvent(object data)
	{
		this.data = data;
	}
}
