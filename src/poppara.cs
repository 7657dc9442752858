/// <summary>
/// One part of a popup: type 0 a title, 1 a text, 2 a button, 3 the close button (each picked by
/// title_id), 4 the recommended app's icon. ButtonName is given back when that button is pressed.
/// </summary>
public class poppara
{
	public int type;
	public int title_id;
	public string ButtonName;
}
