using UnityEngine;

/// <summary>
/// Small helpers that keep the scene builders short. The art is blank: a picture is an object
/// with a sprite renderer and nothing to draw.
/// </summary>
public static class Build
{
	/// <summary>A child placed at (x, y) world units from its parent.</summary>
	public static GameObject Child(GameObject parent, string name, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	public static T Child<T>(GameObject parent, string name, float x = 0, float y = 0) where T : Component
	{
		return Child(parent, name, x, y).AddComponent<T>();
	}

	public static GameObject Picture(GameObject parent, string name, float x = 0, float y = 0)
	{
		GameObject go = Child(parent, name, x, y);
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	public static T Picture<T>(GameObject parent, string name, float x = 0, float y = 0) where T : Component
	{
		return Picture(parent, name, x, y).AddComponent<T>();
	}

	/// <summary>A picture that starts inactive.</summary>
	public static GameObject Hidden(GameObject parent, string name, float x = 0, float y = 0)
	{
		GameObject go = Picture(parent, name, x, y);
		go.SetActive(false);
		return go;
	}

	/// <summary>A clickable picture.</summary>
	public static GameButton Button(GameObject parent, string name, float x = 0, float y = 0)
	{
		GameObject go = Picture(parent, name, x, y);
		go.AddComponent<BoxCollider2D>();
		return go.AddComponent<GameButton>();
	}

	public static GameObject Prefab(string name, bool picture = true)
	{
		GameObject go = Player.Prefab(name);
		if (picture) go.AddComponent<SpriteRenderer>();
		return go;
	}

	public static T Prefab<T>(string name, bool picture = true) where T : Component
	{
		return Prefab(name, picture).AddComponent<T>();
	}

	/// <summary>A display of `wei` digits whose Num holds ten blank digit pictures per array.</summary>
	public static GameScoreScript Number(GameObject parent, string name, string type, int wei, float x, float y, Num num, NumEffect effect)
	{
		GameScoreScript s = Child<GameScoreScript>(parent, name, x, y);
		s.num = num;
		s.Effect_Link = effect;
		s.Name = type;
		s.wei = wei;
		s.numWidth = 0.2f;
		return s;
	}

	/// <summary>The digit display prefab: digits 0 to 9, shared by every kind of number.</summary>
	public static Num Digits()
	{
		GameObject[] digits = new GameObject[10];
		for (int i = 0; i < 10; i++) digits[i] = Prefab(i.ToString());
		Num num = Prefab<Num>("Num", false);
		num.Level_num = num.Level_score = num.Win_num = num.Times_num = num.Dis_num = digits;
		return num;
	}
}
