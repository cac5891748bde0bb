using UnityEngine;

/// <summary>
/// A challenge track: its medal times and coins, and the time the race has run.
/// </summary>
public class TrackController : MonoBehaviour
{
    public static TrackController self;

    public float timeLimitGold;
    public float timeLimitSilver;
    public float timeLimitBronze;
    public int goldCoin;
    public int silverCoin;
    public int bronzeCoin;

    public float timeElapse;

    void Awake()
    {
        self = this;
    }

    void Update()
    {
        if (MotorbikeSimu.self.m_GameState == GameState.running)
            timeElapse += Time.deltaTime;
    }

    /// <summary>
    /// 3 for gold, 2 silver, 1 bronze, 0 none; equal times count as reaching the medal.
    /// </summary>
    private int Star()
    {
        if (timeElapse <= timeLimitGold)
            return 3;
        if (timeElapse <= timeLimitSilver)
            return 2;
        if (timeElapse <= timeLimitBronze)
            return 1;
        return 0;
    }

    public int WinCoin()
    {
        int[] coins = { 0, bronzeCoin, silverCoin, goldCoin };
        return coins[Star()];
    }

    /// <summary>
    /// Adds the medal's coins, and saves the star and best time only where they are better.
    /// </summary>
    public void Award()
    {
        int level = Data.Self.CurrentChallenageLevel;
        Data.Self.CurrentCoin += WinCoin();
        if (Star() > Data.Self.GetLevelStar(level))
            Data.Self.SetLevelStar(level, Star());
        float bestTime = Data.Self.GetLevelBestTime(level);
        if (bestTime == 0 || timeElapse < bestTime)
            Data.Self.SetLevelBestTime(level, timeElapse);
    }
}
