/*
 * Drives the menu scene, level 0, by clicks, keys and waits, and checks which panel shows, how
 * screens fade and move the camera, what ad and address calls print, and what Data keeps. Each
 * test begins on MainPanel as Play's constructor leaves it. Engine.Load(0) reloads the menu where
 * a test needs saved values read back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The menu scene.
public class MenuTests : Play
{
    [Fact]
    public void StartOpensTheMainPanelWithAdsAndTheSavedVolume()
    {
        // The start-up lines were printed during Play's constructor, so this reads the whole
        // output instead of what Do returns.
        Assert.Contains("ad: interstitial HomeScreen cached\nad: banner loaded at Bottom", output.ToString());
        Assert.True(Shown("MainPanel"));
        Data.Self.Volumn = 0.4f;
        // Reloading the menu makes it read the saved volume again, and the 0.1 s wait gives it a
        // frame to apply it.
        Engine.Load(0);
        Do("wait 0.1");
        Assert.Equal(0.4f, AudioListener.volume);
    }

    [Fact]
    public void MenuScreensSwapFadeAndMoveTheCamera()
    {
        Do("click Start", "wait 0.5");
        Assert.False(Shown("MainPanel"));
        // At 0.5 s the CharacterPanel is still at alpha 0, and by 2.1 s it is fully shown; each
        // screen further in moves the camera 5 units along x, first to 5 and then to 10.
        Assert.Equal(0, Get<UIPanel>("CharacterPanel").alpha);
        Do("wait 1.6");
        Assert.True(Get<UIPanel>("CharacterPanel").alpha >= 1);
        Assert.Equal(5, Camera.main.transform.position.x);
        Assert.Equal(0, Data.Self.GameMode);
        Do("click Next", "wait 1.1");
        Assert.True(Shown("CarPanel"));
        Assert.Equal(10, Camera.main.transform.position.x);
        Do("click Back", "click Back", "wait 1.1");
        Assert.True(Shown("MainPanel"));
        foreach (string panel in new[] { "Challenge", "Options", "Shop", "Stats", "Help", "About" })
        {
            Do("click " + panel);
            Assert.False(Shown("MainPanel"));
            Do("click Back");
            Assert.True(Shown("MainPanel"));
        }
        // Each of these buttons goes through Application.OpenURL, which prints a url line here
        // instead of opening anything.
        Assert.Contains("url: http://www.obvanex.example\nurl: market://details?id=com.obvanex.motostriker\nurl: http://apps.elderel.example/",
            Do("click HomePage", "click RateUs", "click MoreGames"));
    }

    [Fact]
    public void EscapeTogglesTheExitPanelOnlyOnTheMainPanel()
    {
        Do("key Escape");
        Assert.True(Shown("ExitPanel"));
        // The interstitial is shown within 0.3 s of the ExitPanel opening.
        Assert.Contains("ad: interstitial HomeScreen shown", Do("wait 0.3"));
        Do("key Escape");
        Assert.False(Shown("ExitPanel"));
        Do("click Options", "key Escape");
        Assert.False(Shown("ExitPanel"));
        Do("click Back", "key Escape", "click Cancel");
        Assert.False(Shown("ExitPanel"));
        Do("key Escape", "click Exit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TheVolumeSliderSavesTheVolume()
    {
        Do("click Options", "slide Volume 0.3");
        Assert.Equal(0.3f, Data.Self.Volumn);
        Assert.Equal(0.3f, AudioListener.volume);
        Do("click Back", "click Options");
        Assert.Equal(0.3f, Get<UISlider>("Volume").value);
    }

    [Fact]
    public void StatsShowTheSavedRecords()
    {
        Data.Self.MaxScore = 120;
        Data.Self.MaxDistance = 300;
        Data.Self.TotalDistance = 900;
        Data.Self.DestroyCar = 4;
        Do("click Stats");
        Assert.Equal(new[] { "120", "300", "900", "4" },
            new[] { "maxScoreLabel", "maxDistanceLabel", "totalDistanceLabel", "destroyCarLabel" }.Select(Text));
    }

    [Fact]
    public void ALockedCharacterIsBoughtOnlyWithEnoughCoins()
    {
        Do("click Start", "click Locked");
        Assert.Equal("50", Text("Price"));
        Do("click Cancel");
        Assert.False(Shown("UnlockPanel"));
        Do("click Locked", "click Unlock");
        Assert.True(Shown("MoreMoneyDialog"));
        // The MoreMoneyDialog closes by itself within 3.1 s; with 60 coins the 50-coin price
        // leaves 10, and the character stays unlocked after a reload.
        Do("wait 3.1");
        Assert.False(Shown("MoreMoneyDialog"));
        Data.Self.CurrentCoin = 60;
        Do("click Unlock");
        Assert.Equal(10, Data.Self.CurrentCoin);
        Assert.False(Shown("Locked") || Shown("UnlockPanel"));
        Engine.Load(0);
        Do("click Start");
        Assert.False(Shown("Locked"));
    }

    [Fact]
    public void TheChallengeListShowsLevelsAndUnlocksThem()
    {
        Data.Self.SetLevelStar(0, 2);
        // 3725.9 s is 1 h 2 min 5.9 s, so it shows as 01:02:05 with the fraction dropped; a level
        // with no best time shows dashes.
        Data.Self.SetLevelBestTime(0, 3725.9f);
        Do("click Challenge");
        Assert.True(Shown("Level0/Play") && Shown("Level0/silverStar") && !Shown("Level0/goldStar"));
        Assert.Equal("01:02:05", Text("Level0/bestTimeLabel"));
        Assert.Equal("--:--:--", Text("Level1/bestTimeLabel"));
        Assert.Equal("100", Text("Level1/priceLabel"));
        Do("click Level1/Unlock", "click Close");
        Assert.False(Shown("MoreMoneyDialog") || Shown("Level1/Play"));
        Data.Self.CurrentCoin = 150;
        // With 150 coins, unlocking level 1 at 100 leaves 50, and playing it sets game mode 1 and
        // challenge level 1 and opens the CharacterPanel.
        Do("click Level1/Unlock", "click Level1/Play", "wait 1.1");
        Assert.Equal(50, Data.Self.CurrentCoin);
        Assert.True(Shown("CharacterPanel"));
        Assert.Equal(1, Data.Self.GameMode);
        Assert.Equal(1, Data.Self.CurrentChallenageLevel);
    }

    [Fact]
    public void GoLoadsTheTutorialUntilItIsDoneThenTheChosenMode()
    {
        // Before the tutorial is done, Go loads level 3; after that, mode m loads level m + 1, so
        // 1 for the endless race and 2 for a challenge.
        Do("click Start", "wait 1.1", "click Next", "wait 1.1", "click Go");
        Assert.Equal(3, Engine.loadedLevel);
        Data.Self.IsTutorialComplete = true;
        foreach (int mode in new[] { 0, 1 })
        {
            Engine.Load(0);
            if (mode == 1)
                Do("click Challenge", "wait 1");
            Go(mode == 0 ? "Start" : "Level0/Play");
            Assert.Equal(mode + 1, Engine.loadedLevel);
        }
    }
}
