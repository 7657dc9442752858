using UnityEngine;

/// <summary>
/// Base for windows. init scales the window in and then sends WindowsIn; Hide scales it out and
/// then sends WindowsOut with the given type. Both are the subclasses' own methods, reached by
/// SendMessage.
/// </summary>
public class WindowsBase : Sprite
{
	/// <summary>
	/// The page that opened this window.
	/// </summary>
	[HideInInspector]
	public PageInterface Game;

	public void init()
	{
		iTween.ScaleFrom(gameObject, iTween.Hash("scale", Vector3.zero, "easeType", "easeOutBack", "time", 0.3f,
			"oncompletetarget", gameObject, "oncomplete", "WindowsIn"));
	}

	public void Hide(string type)
	{
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, "easeType", "easeInBack", "time", 0.3f,
			"oncompletetarget", gameObject, "oncomplete", "WindowsOut", "oncompleteparams", type));
	}

	public void Dispose()
	{
		base.Dispose();
	}
}
