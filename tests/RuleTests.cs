/*
 * Tests game rules by building one component per scene through Scene, or by driving a race through
 * the inherited Race, Do and Shown helpers. They check each component's results and the shared
 * Data.Self totals.
 */
using System;
using UnityEngine;
using Xunit;

// The rules the game rests on, each where its edges lie.
public class RuleTests : Play
{
    /// <summary>
    /// The engine is reset first, and the component handed to setUp is the same one returned after
    /// scene 0 loads.
    /// </summary>
    private static T Scene<T>(Action<T> setUp) where T : MonoBehaviour, new()
    {
        Engine.Reset();
        Engine.AddScene("rule", () => setUp(new GameObject(typeof(T).Name).AddComponent<T>()));
        Engine.Load(0);
        return UnityEngine.Object.FindObjectsOfType<T>()[0];
    }

    [Fact]
    public void ThePoolHandsBackAPooledObjectBeforeMakingOneNamedByItsKey()
    {
        GameObject prefab = null;
        ObjectPool pool = Scene<ObjectPool>(p => { prefab = new GameObject("Coin"); prefab.SetActive(false); p.prefabs = new[] { prefab }; });
        GameObject made = pool.getObject("Coin");
        Assert.True(made != prefab && made.name == "Coin" && !made.activeSelf);
        made.SetActive(true);
        pool.addObject(made);
        Assert.False(made.activeSelf);
        // Handing the object back lets it be reused, and the pool is then empty, so the next call
        // makes a new one.
        Assert.Same(made, pool.getObject("Coin"));
        Assert.NotSame(made, pool.getObject("Coin"));
    }

    [Fact]
    public void ASplinePassesPointsAndMarksItsLast()
    {
        SplineController spline = Scene<SplineController>(s => s.points = Array.ConvertAll(new[] { 0f, 10, 20 }, z =>
        {
            GameObject point = new GameObject("Point");
            point.transform.position = new Vector3(0, 0, z);
            return point.transform;
        }));
        // From z 0, moving 15 lands between the second and third points, so the next index is 2
        // and the rotation faces +z.
        NextPoint state = spline.GetNextPoint(new NextPoint(), 1, 15);
        Assert.Equal(new Vector3(0, 0, 15), state.point);
        Assert.Equal(2, state.nextIndex);
        Assert.False(state.isLastIndex);
        Assert.Equal(new Vector3(0, 0, 1), state.rotation * Vector3.forward);
        // Another 10 would reach z 25, but the point stops at the last point, z 20.
        state = spline.GetNextPoint(state, 1, 10);
        Assert.Equal(new Vector3(0, 0, 20), state.point);
        Assert.True(state.isLastIndex);
    }

    [Fact]
    public void AMedalCountsAtItsTimeAndOnlyBetterRecordsAreSaved()
    {
        TrackController track = Scene<TrackController>(t =>
        {
            t.timeLimitGold = 10; t.timeLimitSilver = 20; t.timeLimitBronze = 30;
            t.goldCoin = 30; t.silverCoin = 20; t.bronzeCoin = 10;
        });
        Data.Self.CurrentChallenageLevel = 2;
        foreach (float time in new[] { 10f, 20, 30, 30.5f })
        {
            track.timeElapse = time;
            // Each medal step is worth 10 fewer coins: 10 gives 30 and 30 gives 10, while 30.5 is
            // past bronze, so (int)9.5/10*10 is 0.
            Assert.Equal((int)(40 - time) / 10 * 10, track.WinCoin());
        }
        track.timeElapse = 25;
        track.Award();
        Assert.Equal(new[] { 10, 1 }, new[] { Data.Self.CurrentCoin, Data.Self.GetLevelStar(2) });
        track.timeElapse = 15;
        track.Award();
        track.timeElapse = 28;
        track.Award();
        // Coins add on every award (10+20+10), but the slower 28 lowers neither the star nor the
        // best time of 15.
        Assert.Equal(new[] { 40, 2 }, new[] { Data.Self.CurrentCoin, Data.Self.GetLevelStar(2) });
        Assert.Equal(15, Data.Self.GetLevelBestTime(2));
    }

    [Fact]
    public void TheBikeDiesWhenItsVitalRunsOutAndCountsOnlyCars()
    {
        Race(0);
        Do("hit Block", "hit Car", "wait 0.1");
        Assert.Equal(GameState.running, MotorbikeSimu.self.m_GameState);
        // The block hit is not counted, only the car.
        Assert.Equal(1, Data.Self.DestroyCar);
        Do("hit Car", "wait 0.1");
        // The second car hit takes vital to -20, which pauses the race and shows the fail panel.
        Assert.Equal(-20, MotorbikeSimu.self.m_Attribute.vital);
        Assert.Equal(GameState.pause, MotorbikeSimu.self.m_GameState);
        Assert.True(Shown("FailPanel"));
    }
}
