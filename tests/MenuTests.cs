/*
 * Drives the menu scene with text commands through Do and reads the results back with On and Text,
 * each test starting from the cleared prefs, English and seed that Play sets up. The tests cover
 * the language and warning panels, which follow the stored PrefsLang and Replay keys, the level
 * locks set from lvlunlocked, and starting a level. Reloading Menu between steps shows which
 * effects last for only one load.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void StartMenuPlaysMusicAndReplaysTheSavedLanguageAndSkipsTheWarningOnce()
    {
        Do("show");
        Assert.False(On("StartPanel"));
        Assert.True(On("StartMusic"));
        Assert.True(On("LangPanel"));
        Assert.True(On("WarnPanel"));
        Assert.Equal("Exit", Text("Exit"));

        // With both keys set before the reload, the language and warning panels must stay hidden
        // and Replay must be reset to false, so the next reload shows the warning again.
        PlayerPrefs.SetString("PrefsLang", "Russian");
        PlayerPrefs.SetString("Replay", "true");
        SceneManager.LoadScene("Menu");
        Do("show");
        Assert.False(On("LangPanel"));
        Assert.Equal("Выход", Text("Exit"));
        Assert.False(On("WarnPanel"));
        Assert.Equal("false", PlayerPrefs.GetString("Replay"));

        SceneManager.LoadScene("Menu");
        Do("show");
        Assert.True(On("WarnPanel"));
    }

    [Theory]
    [InlineData("English", "Exit")]
    [InlineData("Russian", "Выход")]
    [InlineData("Germany", "Beenden")]
    [InlineData("France", "Quitter")]
    public void EachLanguageButtonSwitchesTheLabelsAndSavesTheChoice(string button, string exit)
    {
        Do("click " + button);
        Assert.Equal(exit, Text("Exit"));
        Assert.True(MyLocalizedScripts.LanguageChanged);
        // Each stored key is expected as one tab-separated line of name, type and value in
        // PlayerPrefs.txt.
        Assert.Contains("PrefsLang\tstring\t" + button, File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "PlayerPrefs.txt")));
    }

    [Fact]
    public void LocksOpenUpToTheStoredLevelAndGodAndDeathModeSetThem()
    {
        PlayerPrefs.SetInt("lvlunlocked", 5);
        Do("show");
        Assert.False(On("Lock2"));
        Assert.False(On("Lock5"));
        Assert.True(On("Lock6"));

        Do("click GodMode");
        Assert.False(On("Lock12"));
        Assert.True(On("Lock13"));
        Assert.Equal(12, PlayerPrefs.GetInt("lvlunlocked"));

        Do("click DeathMode");
        // Range(2, 12) yields 2 to 13, so every lock up to Lock13 must be shown.
        Assert.All(Enumerable.Range(2, 12), n => Assert.True(On("Lock" + n)));
        Assert.Equal(0, PlayerPrefs.GetInt("lvlunlocked"));
    }

    [Fact]
    public void AnOpenLevelStartsTheReactorPausedAndALockedOneDoesNothing()
    {
        // Fresh prefs leave Level3 locked, so the menu stays up.
        Do("click Level3");
        Assert.True(On("Menu"));

        Do("click Level1", "show");
        Assert.True(On("Scriptlvl1"));
        Assert.True(On("Transparent"));
        // Until Transparent is clicked, the level stays paused and the temperature text stays
        // empty.
        Do("wait 5");
        Assert.Equal("", Text("ReactorTemp"));

        Do("click Transparent", "wait 5");
        Assert.NotEqual("", Text("ReactorTemp"));
    }

    [Fact]
    public void ReplayGoesBackToTheMenuWhichSkipsTheWarningOnce()
    {
        Do("click GodMode", "click Level2", "show");
        Assert.True(On("Scriptlvl2"));

        Do("click ReplayButton", "show");
        Assert.False(On("WarnPanel"));

        SceneManager.LoadScene("Menu");
        Do("show");
        Assert.True(On("WarnPanel"));
    }
}
