/*
 * Plays the endless race, entered from Start, and checks the countdown, speed and energy, the
 * reused road pieces, pickups and hits, pausing, and the crash and revival flow. Bike reads
 * MotorbikeSimu.self.m_Attribute at each use, so it always gives the current attribute. Active
 * keeps only objects active in the hierarchy, so pieces and cars that have been set inactive drop
 * out of counts and positions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The endless race.
public class RaceTests : Play
{
    private static Attribute Bike { get { return MotorbikeSimu.self.m_Attribute; } }

    private static GameObject[] Active(string name)
    {
        return Engine.Objects.Where(o => o.name == name && o.activeInHierarchy).ToArray();
    }

    [Fact]
    public void TheIntroPlaysTheCameraClipsAndCountsDown()
    {
        // Marked complete first so that Go loads the race rather than the tutorial.
        Data.Self.IsTutorialComplete = true;
        Go();
        Animation clips = Camera.main.GetComponent<Animation>();
        // Each second of the countdown shows UI_3, UI_2 and then UI_1 and plays the matching
        // camera clip; 0.1 s after the third, the race is running.
        foreach (string count in new[] { "3", "2", "1" })
        {
            Assert.Equal("UI_" + count, Get<UISprite>("Count").spriteName);
            Assert.Equal("Camera " + count, clips.clip);
            Assert.Equal(GameState.countdown, MotorbikeSimu.self.m_GameState);
            Do("wait 1");
        }
        Do("wait 0.1");
        Assert.True(Shown("RunningPanel") && !Shown("Countdown"));
        Assert.Equal(GameState.running, MotorbikeSimu.self.m_GameState);
    }

    [Fact]
    public void HoldingUpAcceleratesAndThePanelFollows()
    {
        Race(0);
        Vector3 camera = Camera.main.transform.position;
        float wheel = Host.Find("Wheel").transform.localEulerAngles.x;
        float start = Bike.distance;
        // One second of throttle adds 10 energy and 20 distance; one second without it covers 10
        // and energy is back at 0, so throttle doubles the pace.
        Do("hold UpArrow", "wait 1");
        Assert.True(MotorbikeSimu.self.m_IsAccelerate && Get<Renderer>("Flame").enabled);
        Assert.Equal(10, Bike.energy, 0);
        float fast = Bike.distance;
        Assert.Equal(20, fast - start, 0);
        Do("release UpArrow", "wait 1");
        Assert.False(Get<Renderer>("Flame").enabled);
        Assert.Equal(0, Bike.energy, 0);
        Assert.Equal(10, Bike.distance - fast, 0);
        Assert.Equal(((int)Bike.distance).ToString(), Text("distanceLabel"));
        Assert.NotEqual(camera, Camera.main.transform.position);
        Assert.NotEqual(wheel, Host.Find("Wheel").transform.localEulerAngles.x);
        // Five seconds of throttle at 10 a second give 50 energy and no warning; after eight
        // seconds energy is 80, a fill of 0.8, and the warning shows.
        Do("hold UpArrow", "wait 5");
        Assert.False(Shown("warnObject"));
        Assert.True(Shown("carObj"));
        Do("wait 3");
        Assert.True(Shown("warnObject"));
        Assert.Equal(0.8f, Get<UISprite>("m_EnergySprite").fillAmount, 1);
    }

    [Fact]
    public void EachRoadEndAddsOnePieceAndTheOldestGoesBackWithItsCars()
    {
        Race(0);
        // The race starts with two road pieces and two End hits bring it to three; from then on an
        // End moves the nearest piece three lengths of 48 ahead, so 96, 144, 192 becomes 144, 192,
        // 240.
        Assert.Equal(2, Object.FindObjectsOfType<StreetUtil>().Length);
        Do("hit End", "hit End");
        Assert.Equal(3, Object.FindObjectsOfType<StreetUtil>().Length);
        ObstacleController firstCar = Active("Car").OrderBy(c => c.transform.position.z).First().GetComponent<ObstacleController>();
        Do("hold UpArrow", "wait 6", "release UpArrow", "hit End");
        Assert.Equal(3, Object.FindObjectsOfType<StreetUtil>().Length);
        Assert.Equal(new[] { 96f, 144, 192 }, Active("Road").Select(r => r.transform.position.z).OrderBy(z => z));
        // The nearest car goes ahead with the road rather than being removed, and it stays active.
        Assert.True(firstCar.transform.position.z > 96 && firstCar.gameObject.activeSelf);
        Do("wait 5", "hit End");
        Assert.Equal(new[] { 144f, 192, 240 }, Active("Road").Select(r => r.transform.position.z).OrderBy(z => z));
        Assert.True(firstCar.transform.position.z > 240);
        Do("wait 5", "hit End");
        Assert.Equal(new[] { 192f, 240, 288 }, Active("Road").Select(r => r.transform.position.z).OrderBy(z => z));
    }

    [Fact]
    public void PickupsAndHitsScoreBreakAndHurt()
    {
        Race(0);
        Do("hit Coin");
        Assert.Equal(new[] { 1, 1 }, new[] { Data.Self.CurrentCoin, Bike.coin });
        Assert.Equal(10, Bike.score);
        Assert.True(Get<AudioSource>("CoinSound").isPlaying);
        Assert.Equal(1.5f, Host.Find("coinObject").transform.localScale.x);
        // A second hit finds no collider on the taken coin, so the coin can't be collected twice.
        Assert.Contains("Coin has no collider on", Do("hit Coin"));
        Do("hit Car");
        // A car hit adds 100 to the coin's 10, counts one destroyed car and leaves vital at 60.
        Assert.Equal(110, Bike.score);
        Assert.Equal(1, Data.Self.DestroyCar);
        Assert.Equal(60, Bike.vital);
        Assert.True(Shown("Car_dead") && Shown("Explosion(Clone)") && Get<AudioSource>("CrashSound").isPlaying);
        GameObject block = Host.Find("BlockModel");
        Do("hit Block");
        Assert.True(Shown("Block_dead") && !block.activeSelf);
        Do("hit Ring", "wait 0.2");
        Assert.True(Get<AudioSource>("RingSound").isPlaying);
        Assert.True(Host.Find("Ring").transform.localScale.x < 1);
        Do("hit Stage");
        // Gravity is off while the bike is on a Stage and back on after it leaves; bumping a Block
        // emits 5 sparks.
        Assert.False(MotorbikeSimu.self.useGravity);
        Do("leave Stage", "bump Block");
        Assert.True(MotorbikeSimu.self.useGravity);
        Assert.Equal(5, Get<ParticleSystem>("Spark").emitted);
        // The wrecks and the explosion are gone about 2 s later.
        Do("wait 2.1");
        Assert.False(Shown("Car_dead") || Shown("Block_dead") || Shown("Explosion(Clone)"));
    }

    [Fact]
    public void PauseStopsTimeAndResumeCountsDown()
    {
        Race(0);
        Do("hit Coin");
        // Pausing stops time, destroys the banner and shows an interstitial.
        string paused = Do("key Escape", "wait 0.1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("SCORE   10", Text("Score"));
        Assert.Contains("ad: banner destroyed\nad: interstitial HomeScreen shown", paused);
        // Resume starts a fresh three-second countdown rather than running at once.
        Do("click Resume", "wait 1");
        Assert.Equal(GameState.countdown, MotorbikeSimu.self.m_GameState);
        Do("wait 2.1");
        Assert.Equal(GameState.running, MotorbikeSimu.self.m_GameState);
        Assert.True(Shown("RunningPanel") && Time.timeScale == 1);
        Do("key Escape", "click Back", "click Yes", "wait 0.1");
        Assert.Equal(0, Engine.loadedLevel);
    }

    [Fact]
    public void ACrashOffersARevivalThenTheStats()
    {
        Race(0);
        // About ten seconds of throttle end the run, and the game pauses on the FailPanel with a
        // Resurrect offer.
        Do("hold UpArrow", "wait 10.1");
        Assert.Equal(GameState.pause, MotorbikeSimu.self.m_GameState);
        Assert.True(Shown("FailPanel") && Shown("Resurrect"));
        Do("release UpArrow", "click Resurrect");
        // The first revival leaves the coins at 0 and resets energy to 0.
        Assert.Equal(new[] { 0, 1 }, new[] { Data.Self.CurrentCoin, Bike.resurrectCount });
        Assert.Equal(0, Bike.energy);
        Do("wait 3.1");
        Assert.Equal(GameState.running, MotorbikeSimu.self.m_GameState);
        Do("hold UpArrow", "wait 10.1", "release UpArrow", "wait 5");
        // Five seconds into the second offer, the price reads 10 coins and the slider reads about
        // 0.5; without coins, Resurrect opens the MoreMoneyDialog and the count stays at 1.
        Assert.Equal("10", Text("resurrectCoinLabel"));
        Assert.Equal(0.5f, Get<UISlider>("resurrectSlide").value, 1);
        Do("click Resurrect");
        Assert.True(Shown("MoreMoneyDialog"));
        Assert.Equal(1, Bike.resurrectCount);
        // The attribute is kept before leaving so that the run's distance can still be compared
        // once the menu loads; both records get its whole part.
        Attribute run = Bike;
        Do("wait 5.1", "click Back", "wait 0.1");
        Assert.Equal(0, Engine.loadedLevel);
        Assert.Equal((int)run.distance, Data.Self.MaxDistance);
        Assert.Equal((int)run.distance, Data.Self.TotalDistance);
    }
}
