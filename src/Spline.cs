/// <summary>
/// Quadratic curve in one coordinate: start at t = 0, end at t = 1, bent towards control.
/// </summary>
public class Spline
{
	private float start;
	private float control;
	private float end;

	public Spline(float start, float control, float end)
	{
		this.start = start;
		this.control = control;
		this.end = end;
	}

	public float getPoint(float t)
	{
		float u = 1 - t;
		return u * u * start + 2 * u * t * control + t * t * end;
	}
}
