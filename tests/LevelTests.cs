/*
 * Checks how each level is won or interrupted by playing it through the example's commands. Each
 * test starts a level, moves sliders and clicks through Do, sometimes sets script values directly
 * to skip ahead, waits in game time, and then checks which panels are on, Time.timeScale and the
 * saved prefs. Script gives the running level's behaviour as dynamic, so that fields such as
 * TimeLeft can be set on any level's script type.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    static dynamic Script()
    {
        // The first active holder named Scriptlvl…; dynamic, since each level has its own script
        // type.
        return Host.Objects.First(o => o.activeSelf && o.name.StartsWith("Scriptlvl")).GetComponent<MonoBehaviour>();
    }

    static void AssertWon(int next)
    {
        // A win shows WinPanel, stops the music, pauses the game (timeScale 0) and saves the next
        // level.
        Assert.True(On("WinPanel"));
        Assert.False(On("Music"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(next, PlayerPrefs.GetInt("nextlevel"));
    }

    [Fact]
    public void Level1IsWonByAMeltdown()
    {
        StartLevel(1);
        // Full rods melt the reactor down, and that bad end still counts as a win: level 2 comes
        // next and is unlocked.
        Do("slide SterjniControl 1");
        WaitUntil(() => On("BadEnd"), 40);
        Assert.Equal(2, PlayerPrefs.GetInt("nextlevel"));
        Assert.Equal(2, PlayerPrefs.GetInt("lvlunlocked"));
    }

    [Fact]
    public void Level2IsWonByGoingOver1000ThenUnder50()
    {
        StartLevel(2);
        Do("slide SterjniControl 0.15");
        WaitUntil(() => On("Slide6"), 70);
        Assert.Equal(0, Time.timeScale);

        Do("click Transparent", "slide SterjniControl 0", "slide PumpControl 1", "slide WaterSlider 1");
        WaitUntil(() => On("WinPanel"), 120);
        AssertWon(3);
        Assert.Equal(3, PlayerPrefs.GetInt("lvlunlocked"));
    }

    [Fact]
    public void Level3IsWonByAHotGeneratorBesideACoolerReactorThenBothCold()
    {
        StartLevel(3);
        Do("slide SterjniControl 0.55", "slide PumpControl 1");
        WaitUntil(() => Plant.TempGenerat > 355, 60);
        Assert.False(On("Slide6"));

        Do("slide SterjniControl 0", "slide PumpControl 0.5", "slide WaterSlider 1");
        WaitUntil(() => On("Slide6"), 15);
        Do("click Transparent", "slide PumpControl 0", "slide WaterSlider 1");
        WaitUntil(() => On("WinPanel"), 120);
        AssertWon(4);
    }

    [Fact]
    public void Level4IsWonByMoneyWithoutLoweringTheUnlockedLevels()
    {
        // With 12 levels already unlocked, winning level 4 must leave that value at 12.
        PlayerPrefs.SetInt("lvlunlocked", 12);
        Do("click Level4", "click Transparent");
        // 700 is not enough and 701 is, so the win needs money above 700.
        Plant.Money = 700;
        Do("wait 1");
        Assert.False(On("WinPanel"));

        Plant.Money = 701;
        Do("wait 1");
        AssertWon(5);
        Assert.Equal(12, PlayerPrefs.GetInt("lvlunlocked"));
    }

    [Theory]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    [InlineData(8)]
    [InlineData(9)]
    [InlineData(10)]
    public void EnergyLevelsShowNoTimeWhenTimeRunsOutAndAreWonByEnergy(int level)
    {
        StartLevel(level);
        dynamic script = Script();
        // One second of time left: it has not run out after 1.5 s, but it has after 2.5 s.
        script.TimeLeft = script.MaxTime - 1;
        Do("wait 1.5");
        Assert.False(On("NoTimePanel"));
        Do("wait 1");
        Assert.True(On("NoTimePanel"));
        Assert.Equal(0, Time.timeScale);
        // Equal to one decimal place.
        Assert.Equal(1, Obj("TimePanel").transform.localScale.x, 1);

        Do("click Play");
        script.Energy = script.MaxEnergy;
        Do("wait 1");
        AssertWon(level + 1);
        Assert.Equal(level + 1, PlayerPrefs.GetInt("lvlunlocked"));
    }

    [Fact]
    public void Level5ShowsItsRefuelSlideWhenTheFuelRunsLow()
    {
        StartLevel(5);
        // With fuel at 30.5 the refuel slide is still off after 1 s and on after 2.5 s.
        Plant.FuelAmount = 30.5f;
        Do("wait 1");
        Assert.False(On("Slide3"));
        Do("wait 1.5");
        Assert.True(On("Slide3"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Level11BreaksThePumpAfterHalfTimeAndIsWonOnceAllIsCold()
    {
        StartLevel(11);
        Do("slide PumpControl 1");
        // The pump breaks between 1 and 2 s after TimeLeft is set to 299.
        Script().TimeLeft = 299;
        Do("wait 1");
        Assert.False(On("Slide2"));
        Do("wait 1");
        Assert.True(On("Slide2"));

        Do("click Transparent", "wait 10");
        Assert.False(On("Slide3"));
        // Cold fuel and reactor bring Slide3 and set Fusushima to 1 but do not win yet; the win
        // comes only after the water slider is opened.
        Plant.TempFuel = Plant.TempReactor = 300;
        Do("wait 1");
        Assert.True(On("Slide3"));
        Assert.Equal(1, Plant.Fusushima);
        Assert.False(On("WinPanel"));

        Do("click Transparent", "slide WaterSlider 1");
        WaitUntil(() => On("WinPanel"), 30);
        AssertWon(12);
        Assert.Equal(0, Plant.KPump);
        // The pump control is left non-interactable, so the slide is refused.
        Assert.Contains("not interactable", Do("slide PumpControl 1"));
    }

    [Fact]
    public void Level12JamsTheRodsOver2300AndIsWonUnder300()
    {
        StartLevel(12);
        // Seeded so that the random part of the jam takes the same course on every run.
        UnityEngine.Random.InitState(0);
        // Buys the Klapan upgrade (Valve) and the reactor upgrade, each confirmed with Yes.
        Do("click Valve", "click Yes", "click Reactor", "click Yes", "slide SterjniControl 0.3");
        WaitUntil(() => Plant.TempReactor > 2250, 200);
        Do("slide SterjniControl 1");
        WaitUntil(() => On("Slide3"), 10);

        Do("click Transparent", "slide SterjniControl 0", "slide PumpControl 0.3", "slide WaterSlider 1");
        WaitUntil(() => Plant.Chern == 1, 6);
        // Within 0.2 s of Chern becoming 1, Cooling and BuyGener are off and the pump refuses to
        // move.
        Do("wait 0.2");
        Assert.False(On("Cooling"));
        Assert.False(On("BuyGener"));
        Assert.Contains("not interactable", Do("slide PumpControl 1"));

        WaitUntil(() => On("WinPanel"), 200);
        AssertWon(13);
        Assert.Equal(13, PlayerPrefs.GetInt("lvlunlocked"));
    }
}
