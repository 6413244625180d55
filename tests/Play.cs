using System;
using System.Linq;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps its state in statics (the scene, PlayerPrefs, Time), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's menu afresh for each test, with no stored preferences and English loaded.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        LanguageManager.Instance.ChangeLanguage("en");
        MyLocalizedScripts.LanguageChanged = false;
        UnityEngine.Random.InitState(7);
        Program.Start();
    }

    protected static string Do(params string[] commands)
    {
        return string.Concat(commands.Select(Program.Command));
    }

    protected static GameObject Obj(string name)
    {
        return Host.Objects.First(o => o.name == name);
    }

    protected static bool On(string name)
    {
        return Obj(name).activeSelf;
    }

    protected static string Text(string name)
    {
        return Obj(name).GetComponent<Text>().text;
    }

    protected static int Number(string name)
    {
        return int.Parse(Text(name));
    }

    protected static ReactorParametrsSqript Plant
    {
        get { return Obj("MainCamera").GetComponent<ReactorParametrsSqript>(); }
    }

    /// <summary>
    /// Picks the level from a menu that has it open, and clicks its first slide away.
    /// </summary>
    protected static void StartLevel(int level)
    {
        PlayerPrefs.SetInt("lvlunlocked", level);
        Do("click Level" + level, "click Transparent");
    }

    /// <summary>
    /// Waits a second at a time until the condition holds, at most the given seconds.
    /// </summary>
    protected static void WaitUntil(Func<bool> condition, int seconds)
    {
        for (int i = 0; i < seconds && !condition(); i++)
        {
            Do("wait 1");
        }
        Assert.True(condition());
    }
}
