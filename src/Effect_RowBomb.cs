using System.Collections;
using UnityEngine;

/// <summary>
/// Row (type 1) or column (type 2) blast: for a few frames it throws Effect_starDis sparkles at
/// random points along the line through its position, drifting along that line, then removes
/// itself.
/// </summary>
public class Effect_RowBomb : Sprite
{
	public Effect_starDis StarDis_link;

	private int Type;
	private int Frames = 0;
	private int MaxFrames = 8;
	private int StarsPerFrame = 3;

	public void init(int type)
	{
		Type = type;
		Frames = 0;
		onEnterFrame("ThrowStars");
	}

	public void ThrowStars()
	{
		for (int i = 0; i < StarsPerFrame; i++)
		{
			// The sparkles go to this object's parent, so they outlive the bomb.
			Effect_starDis star = (Effect_starDis)Instantiate(StarDis_link);
			star.transform.parent = transform.parent;
			Vector3 pos = transform.position;
			if (Type == 1)
				pos.x = Random.Range(-CoordinateSystem.Game_Width / 2, CoordinateSystem.Game_Width / 2);
			else
				pos.y = Random.Range(-2.4f, 2.4f);
			star.transform.position = new Vector3(pos.x, pos.y, 0);

			Hashtable Para = new Hashtable();
			Para.Add("Type", 0);
			Para.Add("ShowPer", 2);
			// power_direct 2 drifts along x (a row), 1 along y (a column), to either side.
			Para.Add("power_direct", Type == 1 ? 2 : 1);
			Para.Add("power_add", Random.Range(0, 2) == 0 ? -0.06f : 0.06f);
			star.init(Para);
		}
		Frames++;
		if (Frames >= MaxFrames)
		{
			RemoveEnterFrame();
			Dispose();
		}
	}
}
