/*
 * Plays the challenge race and the tutorial through Play's commands and checks the panels, labels
 * and saved Data they lead to. Race(1) enters a challenge race from the list's Level0/Play button.
 * The tutorial loads because Go runs before IsTutorialComplete is set. Waits of 3.1 cover the
 * three-second countdown, and waits of 0.1 give a deferred level load a frame to happen.
 */
using UnityEngine;
using Xunit;

// The challenge race and the tutorial.
public class ChallengeTests : Play
{
    [Fact]
    public void AFinishedRaceAwardsItsMedalAndTheListShowsIt()
    {
        // Choosing car 1 first is why Moto1, not Moto0, appears in the race.
        Data.Self.CurrentCar = 1;
        Race(1);
        Assert.True(Shown("Track0(Clone)") && Shown("Moto1") && !Shown("Moto0"));
        Assert.Equal("00:00:08", Text("goldTimeLabel"));
        // Four seconds at full throttle finish in 00:00:04, under the 00:00:08 gold time, so the
        // gold medal, 30 coins and 3 stars follow.
        Do("hold UpArrow", "wait 4", "release UpArrow", "hit Finish", "wait 0.1");
        Assert.Equal(GameState.raceEnd, MotorbikeSimu.self.m_GameState);
        Assert.True(Shown("EndCamera") && Shown("goldObj") && !Shown("loseObj"));
        Assert.Equal("30", Text("awardCoinLabel"));
        Assert.Equal("00:00:04", Text("winTimeLabel"));
        Assert.Equal(new[] { 30, 3 }, new[] { Data.Self.CurrentCoin, Data.Self.GetLevelStar(0) });
        float best = TrackController.self.timeElapse;
        // A second run of about 14 s after the countdown is slower than the best, so it loses,
        // pays nothing and leaves the saved best time as it was.
        Do("click RunAgain", "wait 3.1", "wait 14", "hit Finish", "wait 0.1");
        Assert.True(Shown("loseObj") && !Shown("winObj"));
        Assert.Equal(30, Data.Self.CurrentCoin);
        Assert.Equal(best, Data.Self.GetLevelBestTime(0));
        Assert.Contains("ad: banner destroyed\nad: banner loaded at Bottom", Do("click Back", "wait 0.1"));
        Do("click Challenge");
        Assert.True(Shown("Level0/goldStar"));
        Assert.Equal("00:00:04", Text("Level0/bestTimeLabel"));
    }

    [Fact]
    public void RunAgainAndTheChallengePanelReturnWhereTheyCameFrom()
    {
        Race(1);
        Do("hit Barrier");
        Assert.True(Shown("Barrier_dead") && !Shown("Barrier"));
        Do("key Escape", "click RunAgain", "wait 0.1");
        Assert.True(Shown("Barrier") && TrackController.self.timeElapse == 0);
        Do("wait 3.1", "hit Finish", "wait 0.1", "click Challenge", "click Back");
        Assert.True(Shown("MissionCompletePanel") && !Shown("ChallengePanel"));
        // RunAgain starts a 3.1 s countdown, and throttle held through the 10.1 s after it ends in
        // a crash and the FailPanel.
        Do("hold UpArrow", "click RunAgain", "wait 13.2", "release UpArrow");
        Assert.True(Shown("FailPanel"));
        Assert.Contains("ad: interstitial HomeScreen shown", Do("click Challenge", "click Back"));
        Assert.True(Shown("FailPanel") && !Shown("ChallengePanel"));
        Do("click Challenge", "click Level1/Unlock");
        Assert.True(Shown("MoreMoneyDialog"));
        Do("click Level0/Play", "wait 3.1");
        Assert.Equal(GameState.running, MotorbikeSimu.self.m_GameState);
        Assert.True(Shown("RunningPanel") && !Shown("ChallengePanel"));
        Do("hold UpArrow", "wait 10.1", "click RunAgain", "wait 3.1");
        Assert.Equal(GameState.running, MotorbikeSimu.self.m_GameState);
        // None of the challenge runs above adds to MaxDistance or TotalDistance.
        Do("hold UpArrow", "wait 10.1", "click Back", "wait 0.1");
        Assert.Equal(0, Engine.loadedLevel);
        Assert.Equal(new[] { 0, 0 }, new[] { Data.Self.MaxDistance, Data.Self.TotalDistance });
    }

    [Fact]
    public void TheTutorialShowsEachHintOnceAndEndsWithoutAward()
    {
        Go();
        Assert.Equal(3, Engine.loadedLevel);
        Do("wait 3.1");
        // Each hint stops time and shows its panel, and Escape opens no pause menu over it; after
        // OK, hitting the same trigger again shows no hint.
        foreach (TutorialType type in new[] { TutorialType.accelerate, TutorialType.explode, TutorialType.hit, TutorialType.turn })
        {
            Do("hit " + type, "key Escape");
            Assert.Equal(0, Time.timeScale);
            Assert.True(Shown(type + "Obj") && !Shown("PausePanel"));
            Do("click OK", "hit " + type);
            Assert.Equal(1, Time.timeScale);
            Assert.False(Shown("Hint"));
        }
        Do("key Escape", "click Resume", "wait 3.1", "key Escape", "click RunAgain", "wait 3.1");
        Assert.Equal(GameState.running, MotorbikeSimu.self.m_GameState);
        Do("hit Finish", "wait 0.1");
        Assert.True(Shown("TutorialCompletePanel"));
        Assert.True(Data.Self.IsTutorialComplete);
        Assert.Equal(new[] { 0, 0 }, new[] { Data.Self.CurrentCoin, Data.Self.GetLevelStar(0) });
        Do("click Back", "wait 0.1");
        // Once the tutorial is complete, Go loads level 1 instead of level 3.
        Go();
        Assert.Equal(1, Engine.loadedLevel);
    }
}
