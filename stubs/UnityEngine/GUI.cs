// Stand-in for the Unity engine's immediate-mode GUI (GUI, GUISkin, GUIStyle), written from the callers
// in src/ (not from the real engine). Nothing is drawn: a button is "pressed" by the player's `gui LABEL`.
namespace UnityEngine
{
	public class GUIStyle { public int fontSize; }
	public class GUISkin { public GUIStyle button = new GUIStyle(); }

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		internal static string pending;

		// True for the button whose text is the pending `gui` label (once).
		public static bool Button(Rect position, string text)
		{
			if (pending == null || text != pending) return false;
			pending = null;
			return true;
		}
	}
}
