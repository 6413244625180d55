/*
 * Starts each level through StartLevel, then moves sliders, clicks buttons, advances time with
 * wait, and writes fields on the ReactorParametrsSqript that Plant reads from MainCamera. Gauges
 * are checked as integer texts, transform scales and angles, or active flags. Some tests reseed
 * UnityEngine.Random after the start, so the random fire and quake follow a fixed sequence. Where
 * an alert should pause play, Time.timeScale is expected to be 0.
 */
using UnityEngine;
using Xunit;

public class ReactorTests : Play
{
    [Fact]
    public void RodsAndPumpDriveTemperaturesPowerMoneyAndGauges()
    {
        StartLevel(5);
        // The rods start at z 2 and must still be at z 2 after 40 seconds, so the slider is not
        // expected to move them along z.
        Obj("Sterjni").transform.position = new Vector3(1, 0, 2);
        Do("slide SterjniControl 0.5", "slide PumpControl 1", "wait 40");
        Assert.Equal(2, Obj("Sterjni").transform.position.z);
        int reactor = Number("ReactorTemp");
        Assert.True(reactor > 400);
        Assert.True(Number("GeneratorTempText") > 200);
        Assert.True(Number("PressureText") > 30);
        Assert.True(Number("PowerText") > 5);
        Assert.True(Number("MoneyText") > 20);
        // The limit works out to 114 - 59.73 = 54.27 degrees, so the needle must have turned below
        // that.
        Assert.True(Obj("StrelkaTempReactor").transform.localEulerAngles.z < 114 - 224 * 400 / 1500f);
        Assert.True(Obj("ShkalaTopliva").transform.localScale.x < 1);
        Assert.True(Obj("Nasos").GetComponent<AudioSource>().volume > 0);

        Do("slide SterjniControl 0", "wait 20");
        Assert.True(Number("ReactorTemp") < reactor);
    }

    [Fact]
    public void AlertsSignalsAndMusicSwitchOnTheirThresholds()
    {
        StartLevel(4);
        // At 1100 the alarms and MusicHigh must be on within a second, and SignalReactor must
        // change state between two one-second waits, so it blinks.
        Plant.TempFuel = Plant.TempReactor = 1100;
        Do("wait 1");
        Assert.True(On("StateOn"));
        Assert.True(On("Siren"));
        Assert.True(On("MusicHigh"));
        Assert.False(On("MusicLow"));
        bool blink = On("SignalReactor");
        Do("wait 1");
        Assert.NotEqual(blink, On("SignalReactor"));

        Plant.TempFuel = Plant.TempReactor = 100;
        Do("wait 1");
        Assert.False(On("StateOn"));
        Assert.False(On("Siren"));
        Assert.True(On("MusicLow"));
        Assert.False(On("SignalReactor"));
    }

    [Fact]
    public void OverTheLimitsTheReactorSteamsExplodesAndEndsBadly()
    {
        StartLevel(3);
        Do("slide SterjniControl 1");
        // With the slider at 1, steam must show within 40 seconds and before BadEnd, and the
        // explosion and then BadEnd follow within 3 seconds each.
        WaitUntil(() => On("SteamAway"), 40);
        Assert.False(On("BadEnd"));
        WaitUntil(() => On("ExplosionObject"), 3);
        WaitUntil(() => On("BadEnd"), 3);
        Assert.True(On("VoiceBadOverHeated"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void AMeltdownByPressureAloneGivesThePressureVoice()
    {
        StartLevel(3);
        // At 0.35, a bad end must come within 200 seconds with only the pressure voice.
        Do("slide SterjniControl 0.35");
        WaitUntil(() => On("BadEnd"), 200);
        Assert.True(On("VoiceBadPressure"));
        Assert.False(On("VoiceBadOverHeated"));
    }

    [Theory]
    [InlineData("Valve", 300, "Klapan", true)]
    [InlineData("Radiation", 450, "RadiationObj", true)]
    [InlineData("Fire", 400, "FireFightButton", true)]
    [InlineData("Rods", 250, "RodsGraph", false)]
    [InlineData("Self", 650, "SelfObj", true)]
    [InlineData("Water", 400, "WaterObj", true)]
    [InlineData("Turbine", 1500, "TurbineGraph", false)]
    [InlineData("Reactor", 700, "ReactorGraph", false)]
    [InlineData("ReFuel", 150, "ReFuelObj", true)]
    public void AnUpgradeNeedsItsPriceAndDoesItsEffect(string button, int price, string effect, bool active)
    {
        StartLevel(12);
        // For each row, one below the price must not open the Yes confirmation, while price plus
        // 10 must; confirming must leave exactly 10, so the price is taken once. The last column
        // says whether the effect object ends up active.
        Plant.Money = price - 1;
        Do("click " + button);
        Assert.False(On("Yes"));

        Plant.Money = price + 10;
        Do("click " + button);
        Assert.True(On("Yes"));
        Do("click Yes");
        Assert.Equal(10, Plant.Money);
        Assert.Equal(active, On(effect));
    }

    [Fact]
    public void RadiationKillsTheWorkerWhoCostsMoreThan300ToRestore()
    {
        StartLevel(4);
        // Radiation 10 for 50 seconds must cut the worker bar below half; once ButtonWorker shows,
        // the pump slider must refuse input.
        Plant.Radiation = 10;
        Do("wait 50");
        Assert.True(Obj("WorkerHPValue").transform.localScale.x < 0.5f);
        Plant.Radiation = 10;
        WaitUntil(() => On("ButtonWorker"), 60);
        Assert.Contains("not interactable", Do("slide PumpControl 1"));

        // The check is strict: 300 does nothing, while 301 restores health to 100, leaves 1 and
        // frees the pump slider again.
        Plant.Money = 300;
        Do("click ButtonWorker");
        Assert.True(On("ButtonWorker"));

        Plant.Money = 301;
        Do("click ButtonWorker", "wait 0.2");
        Assert.False(On("ButtonWorker"));
        Assert.Equal(100, Plant.HPWorker, 0);
        Assert.Equal(1, Plant.Money);
        Assert.Contains("value=1", Do("slide PumpControl 1"));
    }

    [Fact]
    public void AnOverheatedGeneratorStopsPowerAndCostsMoreThan250ToRestore()
    {
        StartLevel(4);
        // Rods at 0.55 and the pump at 1 must overheat the generator within 70 seconds; power then
        // reads 0 until more than 250 is paid.
        Do("slide SterjniControl 0.55", "slide PumpControl 1");
        WaitUntil(() => On("GeneratorButton"), 70);
        Do("slide SterjniControl 0", "wait 1");
        Assert.Equal("0", Text("PowerText"));

        Plant.Money = 250;
        Do("click GeneratorButton");
        Assert.True(On("GeneratorButton"));

        Plant.Money = 251;
        Do("click GeneratorButton", "wait 2");
        Assert.False(On("GeneratorButton"));
        Assert.True(Plant.Power > 0);
    }

    [Fact]
    public void EmergencyWaterCoolsTheFuelWhileTheTankLastsAndTheTankRefills()
    {
        StartLevel(2);
        Plant.TempFuel = 3000;
        // Two seconds of full water must cool the fuel by more than 400. After 12 more seconds the
        // tank is at most 5.1, and the cooling falls below 35 per half second. With the slider at
        // 0, the tank gauge refills above 0.2.
        Do("slide WaterSlider 1", "wait 2");
        Assert.True(Plant.TempFuel < 3000 - 400);
        Assert.True(Obj("WaterPanel").transform.localScale.x < 0.9f);

        Do("wait 12");
        Assert.True(Plant.AvarWater <= 5.1f);
        float fuel = Plant.TempFuel;
        Do("wait 0.5");
        Assert.True(Plant.TempFuel > fuel - 35);

        Do("slide WaterSlider 0", "wait 10");
        Assert.True(Obj("WaterPanel").transform.localScale.x > 0.2f);
    }

    [Fact]
    public void AFirePausesHeatsHurtsAndGoesOutAfterFiveSecondsOfFighting()
    {
        StartLevel(6);
        // Seed 1 must raise the fire alert within 200 seconds with play paused, and clicking it
        // resumes the fire's heating and harm.
        UnityEngine.Random.InitState(1);
        WaitUntil(() => On("FireAlert"), 200);
        Assert.True(On("FireObj"));
        Assert.Equal(0, Time.timeScale);

        Do("click FireAlert");
        float fuel = Plant.TempFuel, health = Plant.HPWorker;
        Do("wait 2");
        Assert.True(Plant.TempFuel > fuel + 80);
        Assert.True(Plant.HPWorker < health - 5);

        Plant.Money = 400;
        // Fighting must keep the fire on at 5 seconds and end it by 6.1 seconds, with the water
        // gone 2 seconds later.
        Do("click Fire", "click Yes", "click FireFightButton", "wait 5");
        Assert.True(On("FireObj"));
        Assert.True(On("FireFightWater"));
        Do("wait 1.1");
        Assert.False(On("FireObj"));
        Do("wait 2");
        Assert.False(On("FireFightWater"));
    }

    [Fact]
    public void AQuakeLocksThePumpDropsTheRodsWithTheSafetyWarnsAndEnds()
    {
        StartLevel(7);
        // Seed 14 must bring a quake within 35 seconds, and half a second later the pump must be
        // locked and KSterj below 0.5.
        UnityEngine.Random.InitState(14);
        Do("click Rods", "click Yes", "slide SterjniControl 0.5", "slide PumpControl 1");
        WaitUntil(() => Plant.Earthquakelogic, 35);
        Assert.Equal("Earthquake", Obj("EarthAnimaton").GetComponent<Animator>().trigger);
        Do("wait 0.5");
        Assert.Contains("not interactable", Do("slide PumpControl 1"));
        Assert.True(Plant.KSterj < 0.5f);

        WaitUntil(() => On("EarthAlert"), 4);
        Assert.True(On("EarthTablo"));
        Assert.Equal(0, Time.timeScale);

        // After the alert is clicked, the quake must end within 30 seconds and unlock the pump.
        Do("click EarthAlert");
        WaitUntil(() => !Plant.Earthquakelogic, 30);
        Assert.False(On("EarthTablo"));
        Assert.Contains("value=1", Do("slide PumpControl 1"));
    }

    [Fact]
    public void RefuelFillsTheFuelInThreeStepsEachAddingRadiation()
    {
        StartLevel(5);
        // From 40 fuel, two clicks must give 59 to 60 fuel and radiation 2 after 1.3 seconds, then
        // about 20 more every 3 seconds up to 100.
        Plant.FuelAmount = 40;
        Plant.Money = 150;
        Do("click ReFuel", "click Yes", "click ReFuelObj", "click ReFuelObj", "wait 1.3");
        Assert.InRange(Plant.FuelAmount, 59, 60);
        Assert.Equal(2, Plant.Radiation, 0);
        Do("wait 3");
        Assert.InRange(Plant.FuelAmount, 78, 80);
        Do("wait 3");
        Assert.InRange(Plant.FuelAmount, 99.9f, 100);
        Assert.Equal(1, Obj("ShkalaTopliva").transform.localScale.x, 1);
    }

    [Fact]
    public void PauseStopsThePlantAndPlayStartsItAndTheRodsSpeakOnce()
    {
        StartLevel(2);
        // A paused plant must hold its temperature text for 3 seconds, and after Play the text
        // must change.
        Do("click Pause", "wait 1");
        string shown = Text("ReactorTemp");
        Do("wait 3");
        Assert.Equal(shown, Text("ReactorTemp"));

        Do("click Play", "wait 3");
        Assert.NotEqual(shown, Text("ReactorTemp"));

        Do("click SterjniControl");
        Assert.True(On("VoiceOnceSterjni"));
    }
}
