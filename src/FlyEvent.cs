/// <summary>
/// Carries a single integer score, set once by the constructor.
/// </summary>
public class FlyEvent {
	public int Score;
	public FlyEvent(int score) {
		Score = score;
	}
}
