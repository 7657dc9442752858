/// <summary>
/// Releases a burst of CoinBase copies from one point using an IntervalTimer, then removes itself
/// once the coins have reported back. init stores the start point and starts the timer loop that
/// calls ShowCoin. Each coin gets this object as Home, and MoveCompleted counts calls until the
/// count reaches maxCoin.
/// </summary>
public class FlyCoin : BaseSprite
{
    public IntervalTimer TimerLink;

    public CoinBase Coin;

    private IntervalTimer PopTimer;

    private int CurrCoin;

    private int maxCoin = 15;

    private float Tmp_x;

    private float Tmp_y;

    private int c_num;

    private string Pos_Type = "unity";

    public FlyCoin()
    {

    }

    public void init(float init_x, float init_y, string Pos_Type)
    {
        Tmp_x = init_x;
        Tmp_y = init_y;
        this.Pos_Type = Pos_Type;
        if (PopTimer == null)
        {
            PopTimer = (IntervalTimer)UnityEngine.Object.Instantiate(TimerLink);
            PopTimer.gameObject.transform.parent = base.gameObject.transform;
            PopTimer.gameObject.name = "Timer_" + IntervalTimer.ID;
            PopTimer.ClearInterval();
        }
        // ShowCoin runs on this object's GameObject through the timer, with 0.015 and 0 as the
        // timing arguments.
        PopTimer.StartIntervalLoop("ShowCoin", null, base.gameObject, 0.015f, 0f);
    }

    public void ShowCoin()
    {
        // Random.Range(0, 7) yields 0 to 6, so a coin appears on 4 of 7 ticks on average.
        if (UnityEngine.Random.Range(0, 7) > 3)
        {
            return;
        }
        CurrCoin++;
        CoinBase coinBase = (CoinBase)UnityEngine.Object.Instantiate(Coin);
        coinBase.gameObject.transform.parent = base.gameObject.transform;
        coinBase.Home = this;
        coinBase.init(Tmp_x, Tmp_y, Pos_Type);
        if (CurrCoin >= maxCoin)
        {
            // Once maxCoin coins exist, the timer is stopped and disposed so that no more coins
            // spawn.
            PopTimer.ClearInterval();
            PopTimer.Dispose();
        }
    }

    public void MoveCompleted()
    {
        c_num++;
        if (c_num >= maxCoin)
        {
            // Coins are children of this object, so disposing here also destroys any coins still
            // present.
            Dispose();
        }
    }

    public void Dispose()
    {
        base.Dispose();
        UnityEngine.Object.Destroy(base.gameObject);
    }
}
