/*
 * Each saved value is a PlayerPrefs key wrapped as a property, or as an indexed getter and setter
 * whose key is a fixed prefix plus the index. Data.Self creates the one instance on first use.
 * Every read goes to PlayerPrefs and nothing is cached, so a change made through any path is seen
 * at once. Missing keys read as 0, except the volume, which reads as 1, and level 0, which reads
 * as unlocked.
 */
using UnityEngine;

/// <summary>
/// The saved game values; each one is kept with PlayerPrefs, so it lasts across scene loads.
/// </summary>
public class Data
{
    /// <summary>
    /// Created lazily by the Self getter.
    /// </summary>
    private static Data self;
    public static Data Self
    {
        get
        {
            if (self == null)
                self = new Data();
            return self;
        }
    }

    /// <summary>
    /// True while the program runs, until the menu first asks for ads.
    /// </summary>
    public bool isOpenApp = true;

    /// <summary>
    /// Each get reads PlayerPrefs again, so a compound assignment such as CurrentCoin -= price
    /// reads the value and then writes it back. A key that was never written reads as 0.
    /// </summary>
    public int CurrentCoin { get { return PlayerPrefs.GetInt("CurrentCoin"); } set { PlayerPrefs.SetInt("CurrentCoin", value); } }
    public int MaxScore { get { return PlayerPrefs.GetInt("MaxScore"); } set { PlayerPrefs.SetInt("MaxScore", value); } }
    public int MaxDistance { get { return PlayerPrefs.GetInt("MaxDistance"); } set { PlayerPrefs.SetInt("MaxDistance", value); } }
    public int TotalDistance { get { return PlayerPrefs.GetInt("TotalDistance"); } set { PlayerPrefs.SetInt("TotalDistance", value); } }
    public int DestroyCar { get { return PlayerPrefs.GetInt("DestroyCar"); } set { PlayerPrefs.SetInt("DestroyCar", value); } }
    public int RemoveAdDay { get { return PlayerPrefs.GetInt("RemoveAdDay"); } set { PlayerPrefs.SetInt("RemoveAdDay", value); } }
    public int AppOpenTime { get { return PlayerPrefs.GetInt("AppOpenTime"); } set { PlayerPrefs.SetInt("AppOpenTime", value); } }
    public int GameMode { get { return PlayerPrefs.GetInt("GameMode"); } set { PlayerPrefs.SetInt("GameMode", value); } }
    public int CurrentCar { get { return PlayerPrefs.GetInt("CurrentCar"); } set { PlayerPrefs.SetInt("CurrentCar", value); } }
    public int CurrentChallenageLevel { get { return PlayerPrefs.GetInt("CurrentChallenageLevel"); } set { PlayerPrefs.SetInt("CurrentChallenageLevel", value); } }
    /// <summary>
    /// Defaults to 1, full volume, before any value has been saved.
    /// </summary>
    public float Volumn { get { return PlayerPrefs.GetFloat("Volumn", 1); } set { PlayerPrefs.SetFloat("Volumn", value); } }
    /// <summary>
    /// Stored as the int 1 or 0. Any stored value other than 1 reads as false.
    /// </summary>
    public bool IsTutorialComplete { get { return PlayerPrefs.GetInt("IsTutorialComplete") == 1; } set { PlayerPrefs.SetInt("IsTutorialComplete", value ? 1 : 0); } }

    /// <summary>
    /// Level 0 is unlocked until it is set otherwise.
    /// </summary>
    public bool GetLevelUnlocked(int level)
    {
        // The key is the prefix plus the index, e.g. "LevelUnlocked2". Only index 0 defaults to 1,
        // so every other level reads as locked until it is set.
        return PlayerPrefs.GetInt("LevelUnlocked" + level, level == 0 ? 1 : 0) == 1;
    }

    public void SetLevelUnlocked(int level, bool unlocked)
    {
        PlayerPrefs.SetInt("LevelUnlocked" + level, unlocked ? 1 : 0);
    }

    /// <summary>
    /// 0 is no star, 1 bronze, 2 silver, 3 gold.
    /// </summary>
    public int GetLevelStar(int level)
    {
        // Reads 0, no star, for a level that was never set.
        return PlayerPrefs.GetInt("LevelStar" + level);
    }

    public void SetLevelStar(int level, int star)
    {
        PlayerPrefs.SetInt("LevelStar" + level, star);
    }

    /// <summary>
    /// Seconds; 0 is not finished.
    /// </summary>
    public float GetLevelBestTime(int level)
    {
        // Reads 0 for a level with no saved time.
        return PlayerPrefs.GetFloat("LevelBestTime" + level);
    }

    public void SetLevelBestTime(int level, float seconds)
    {
        PlayerPrefs.SetFloat("LevelBestTime" + level, seconds);
    }

    public bool GetCharacterUnlocked(int character)
    {
        // There is no default, so every index, including 0, reads as locked until it is set to
        // true.
        return PlayerPrefs.GetInt("CharacterUnlocked" + character) == 1;
    }

    public void SetCharacterUnlocked(int character, bool unlocked)
    {
        PlayerPrefs.SetInt("CharacterUnlocked" + character, unlocked ? 1 : 0);
    }
}
