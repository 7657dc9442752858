using UnityEngine;

/// <summary>
/// Converts between the 800x480 design screen in Flash pixels (origin top left, y down) and Unity
/// pixels (origin at the centre, y up); 100 pixels make one world unit.
/// </summary>
public static class CoordinateSystem
{
	/// <summary>
	/// One screen width in world units.
	/// </summary>
	public static float Game_Width = 8;

	/// <summary>
	/// The visible area in pixels, set by ScreenAdaptation; the conversions keep the design size.
	/// </summary>
	public static float Clip_width = 800;
	public static float Clip_height = 480;

	private const float HalfWidth = 400;
	private const float HalfHeight = 240;

	public static void Reinit(float width, float height)
	{
		Clip_width = width;
		Clip_height = height;
	}

	public static float FlashXToUnityX(float x)
	{
		return x - HalfWidth;
	}

	public static float FlashYToUnityY(float y)
	{
		return HalfHeight - y;
	}

	public static float UnityXToFlashX(float x)
	{
		return x + HalfWidth;
	}

	public static float UnityYToFlashY(float y)
	{
		return HalfHeight - y;
	}

	/// <summary>
	/// A world point to Flash pixels, e.g. world (0, 0) is (400, 240).
	/// </summary>
	public static Vector3 UnityToFlash(Vector3 world)
	{
		return new Vector3(UnityXToFlashX(world.x * 100), UnityYToFlashY(world.y * 100), 0);
	}

	/// <summary>
	/// Pixels to world units.
	/// </summary>
	public static float getRealPos(float pixels)
	{
		return pixels / 100;
	}
}
