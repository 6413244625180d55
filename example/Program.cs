/*
 * The host's part that Unity plays for the game's scripts: lays out the Menu and Reactor scenes in
 * code, delivers clicks, slider moves and time typed on standard input, and prints what is on
 * screen. Commands: click NAME, slide NAME VALUE, wait SECONDS, show [NAME...], quit.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using SmartLocalization.Editor;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Reads commands until standard input ends or a line reads quit (spaces around it are
    /// allowed), then calls PlayerPrefs.Save, so progress such as unlocked levels is written to the
    /// prefs file only when the loop ends this way.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Write rather than WriteLine, since every reply already ends in a newline and a blank
            // line's empty reply prints nothing.
            Console.Write(Command(line));
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The builders must be registered before LoadScene, which looks the name up among them;
    /// LoadScene destroys the scene's objects and then runs Menu to build the new ones.
    /// </summary>
    public static void Start()
    {
        Host.Register("Menu", Menu);
        Host.Register("Reactor", Reactor);
        SceneManager.LoadScene("Menu");
    }

    /// <summary>
    /// Runs one frame that takes no time, so that Start has run for all that is active, then the
    /// command; gives what it prints.
    /// </summary>
    public static string Command(string line)
    {
        // Every command, show included, also sends Update once to each active behaviour. Invokes
        // already due fire here, since zero seconds moves the clock no further than its slack.
        Host.Frame(0);
        // A blank line gives no words, so FirstOrDefault is null and the case for null answers
        // with nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            // The guards check the word count: "click" alone, or "slide X" with no value, falls
            // through to the usage line.
            case "click" when words.Length == 2:
                Button button = Control<Button>(words[1], out string refusal);
                if (button == null || !button.interactable)
                {
                    // Refusal is null only when the object is on and has the control, so the
                    // interactable message is given only then.
                    return refusal ?? words[1] + " is not interactable\n";
                }
                // Listeners run at once; a behaviour that they turn on gets its Start in the next
                // command's Frame(0).
                button.onClick.Invoke();
                return "clicked " + words[1] + "\n";
            case "slide" when words.Length == 3:
                Slider slider = Control<Slider>(words[1], out refusal);
                if (slider == null || !slider.interactable)
                {
                    return refusal ?? words[1] + " is not interactable\n";
                }
                // A value that does not parse ends the program with an uncaught FormatException.
                // The slider clamps it, so with limits 0 and 1, "slide X 5" answers value=1.
                slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
                return words[1] + " value=" + Number(slider.value) + "\n";
            case "wait" when words.Length == 2:
                // Frames of 0.02 s: "wait 1" runs 50 frames, and "wait 0.005" rounds to no frame
                // at all, though the reply still echoes the typed time.
                Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture), 0.02f);
                return "waited " + words[1] + " s\n";
            case "show":
                return Show(words.Skip(1).ToArray());
            case null:
                return "";
        }
        return "commands: click NAME, slide NAME VALUE, wait SECONDS, show [NAME...], quit\n";
    }

    /// <summary>
    /// Find sees only active objects, so an object that exists but is off gets the "no active
    /// object" refusal.
    /// </summary>
    static T Control<T>(string name, out string refusal) where T : Component
    {
        GameObject found = GameObject.Find(name);
        T control = found?.GetComponent<T>();
        refusal = found == null ? "no active object " + name + "\n" : control == null ? name + " has no " + typeof(T).Name + "\n" : null;
        return control;
    }

    static string Show(string[] names)
    {
        StringBuilder shown = new StringBuilder();
        // With no names every object is listed, on or off, in order of making; two objects with
        // one name are both listed.
        foreach (GameObject o in Host.Objects.Where(o => names.Length == 0 || names.Contains(o.name)))
        {
            shown.Append(o.name).Append(o.activeSelf ? " on" : " off");
            if (o.GetComponent<Text>() != null)
            {
                shown.Append(" text=\"").Append(o.GetComponent<Text>().text).Append('"');
            }
            if (o.GetComponent<Slider>() != null)
            {
                shown.Append(" value=").Append(Number(o.GetComponent<Slider>().value));
            }
            // Scale is shown only where x differs from 1, so unscaled objects print no scale.
            if (o.transform.localScale.x != 1)
            {
                shown.Append(" scale=").Append(Number(o.transform.localScale.x));
            }
            shown.AppendLine();
        }
        return shown.ToString();
    }

    /// <summary>
    /// Up to three decimals, without trailing zeros: 1 gives "1", 0.15 gives "0.15", 0.12345 gives
    /// "0.123".
    /// </summary>
    static string Number(float value)
    {
        return value.ToString("0.###", CultureInfo.InvariantCulture);
    }

    static void Menu()
    {
        GameObject menu = new GameObject("Menu", typeof(StartSqript), typeof(MyLocalizedScripts), typeof(UnlockingScript));
        MyLocalizedScripts localized = menu.GetComponent<MyLocalizedScripts>();
        UnlockingScript unlocking = menu.GetComponent<UnlockingScript>();
        OnClick("English", localized.PressEngButton);
        OnClick("Russian", localized.PressRusButton);
        OnClick("Germany", localized.PressGerButton);
        OnClick("France", localized.PressFreButton);
        // Made before FillFields, so any GameObject field named Click gets this object with its
        // AudioSource instead of a bare new one.
        new GameObject("Click", typeof(AudioSource));
        // Only public string fields declared on MyLocalizedScripts itself: each becomes a Text
        // object named after the field, whose LocalizedText key is the field's value when the
        // scene is built.
        foreach (FieldInfo field in typeof(MyLocalizedScripts).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Where(f => f.FieldType == typeof(string)))
        {
            new GameObject(field.Name, typeof(Text), typeof(LocalizedText)).GetComponent<LocalizedText>().localizedKey = (string)field.GetValue(localized);
        }
        for (int level = 1; level <= 13; level++)
        {
            // A copy for each pass, so each closure keeps its own level instead of sharing the
            // loop variable.
            int chosen = level;
            // The lock lies over its level's button and takes the click while it is on.
            OnClick("Level" + level, () => { if (GameObject.Find("Lock" + chosen) == null) unlocking.LoadLevel(chosen); });
        }
        OnClick("GodMode", unlocking.GodMode);
        OnClick("DeathMode", unlocking.DeathMode);
        // Run after all named objects exist, so fields link to them; StartMusic is then found (or
        // made) and turned off.
        FillFields();
        Get("StartMusic").SetActive(false);
    }

    static void Reactor()
    {
        GameObject mainCamera = new GameObject("MainCamera", typeof(ReactorParametrsSqript));
        ReactorParametrsSqript reactor = mainCamera.GetComponent<ReactorParametrsSqript>();
        for (int level = 1; level <= 12; level++)
        {
            // Level 1 uses lvl1_script, every other level appends its number, for example level 7
            // gives lvl1_script7.
            Type script = typeof(lvl1_script).Assembly.GetType(level == 1 ? "lvl1_script" : "lvl1_script" + level);
            // Off turns the holder off before adding the script, so no OnEnable is sent and Frame
            // will not start it until something turns the holder on.
            GameObject holder = Off("Scriptlvl" + level, script);
            // Only script types with a public ParametrsScript field get the main camera object
            // there; for the rest GetField is null and nothing is set.
            script.GetField("ParametrsScript")?.SetValue(holder.GetComponent<MonoBehaviour>(), mainCamera);
        }
        // Set here so FillFields, which fills only empty fields, leaves it as is.
        reactor.lvl1 = Get("Scriptlvl1");
        GameObject refuel = Off("Refuel", typeof(UpdateEnergy));
        foreach (string name in new[] { "SterjniControl", "PumpControl", "WaterSlider", "NasosSlider" })
        {
            Get(name).AddComponent<Slider>();
        }
        foreach (string name in new[] { "ReactorTemp", "PowerText", "MoneyText", "GeneratorTempText", "PressureText", "RadiationText", "EarthTimerText", "EarthAlertText", "ReactorTextMaxTemp", "ReactorTextMaxPressure", "TurbineTextMaxPressure" })
        {
            Get(name).AddComponent<Text>();
        }
        Get("ReactorTextMaxTemp").GetComponent<Text>().text = "1500";
        Get("ReactorTextMaxPressure").GetComponent<Text>().text = "100";
        Get("TurbineTextMaxPressure").GetComponent<Text>().text = "400";
        Get("Nasos").AddComponent<AudioSource>();
        Get("ExplosionObject").AddComponent<Light>();
        Get("EarthAnimaton").AddComponent<Animator>();
        string[] upgradeButtons = { "Valve", "Radiation", "Fire", "Rods", "Self", "Water", "Turbine", "Reactor", "ReFuel" };
        // Parallel to upgradeButtons: a button's ID is the entry at its index, the same word for
        // every button but Valve, whose ID is Klapan. Clicking Valve then Yes sets Klapan and
        // calls Purchase.
        string[] upgradeIDs = { "Klapan", "Radiation", "Fire", "Rods", "Self", "Water", "Turbine", "Reactor", "ReFuel" };
        for (int i = 0; i < upgradeButtons.Length; i++)
        {
            string id = upgradeIDs[i];
            OnClick(upgradeButtons[i], () => { Get("Yes").SetActive(true); reactor.SetUpgradeID(id); });
        }
        OnClick("Yes", reactor.Purchase);
        OnClick("ButtonWorker", reactor.RestoreWorker);
        OnClick("GeneratorButton", reactor.RestoreGener);
        OnClick("FireFightButton", reactor.FireFight);
        // Off and then on, so UpdateEnergy gets OnEnable on every click, even when Refuel was
        // already on; SetActive sends OnEnable only when an object goes from off to on.
        OnClick("ReFuelObj", () => { refuel.SetActive(false); refuel.SetActive(true); });
        // This object already carries the slider added above; OnClick finds it and adds a button
        // beside it.
        OnClick("SterjniControl", reactor.StartSterjni);
        OnClick("Pause", reactor.SetPause);
        OnClick("Play", reactor.SetUnPause);
        foreach (string name in new[] { "Transparent", "FireAlert", "EarthAlert" })
        {
            OnClick(name, () =>
            {
                // Each alert's button closes itself and the three slides, then unpauses.
                foreach (string closed in new[] { name, "Slide2", "Slide3", "Slide6" })
                {
                    Get(closed).SetActive(false);
                }
                reactor.SetUnPause();
            });
        }
        OnClick("ReplayButton", reactor.Replay);
        OnClick("NextButton", reactor.Replay);
        // A button with no listener: a click on it does nothing.
        Get("UpgradeButton").AddComponent<Button>();
        FillFields();
        string[] off = { "WinPanel", "NoTimePanel", "BadEnd", "MiddleEnd", "GoodEnd", "Slide2", "Slide3", "Slide6", "FireAlert", "FireObj", "FireFightObj", "FireFightButton", "FireFightWater",
            "EarthAlert", "EarthTablo", "Transparent", "ExplosionObject", "SteamAway", "ParKlapan", "Klapan", "RadiationObj", "SelfObj", "WaterObj", "WaterGraphObj", "ReFuelObj", "ReFuelObj2",
            "ButtonWorker", "GeneratorButton", "GeneratorExplosion", "Siren", "StateOn", "MusicHigh", "VoiceOnceSterjni" };
        // Turned off only after FillFields, so fields still point at these objects; Find cannot
        // see them and their behaviours do not start until they are turned on.
        foreach (GameObject o in Host.Objects.Where(o => off.Contains(o.name) || o.name.StartsWith("Signal") || o.name.StartsWith("Voice")))
        {
            o.SetActive(false);
        }
    }

    /// <summary>
    /// The scene's object of that name, on or off, made (on) where there is none yet.
    /// </summary>
    static GameObject Get(string name)
    {
        // Where two share a name the earlier one is given; a made object joins the scene's list at
        // once.
        return Host.Objects.FirstOrDefault(o => o.name == name) ?? new GameObject(name);
    }

    static GameObject Off(string name, Type script)
    {
        GameObject o = new GameObject(name);
        o.SetActive(false);
        o.AddComponent(script);
        return o;
    }

    static void OnClick(string name, UnityAction action)
    {
        // An existing button is reused, so each OnClick on the same name adds one more listener
        // rather than replacing the last.
        GameObject o = Get(name);
        (o.GetComponent<Button>() ?? o.AddComponent<Button>()).onClick.AddListener(action);
    }

    /// <summary>
    /// Gives each behaviour's empty GameObject field the scene's object of the field's name, and
    /// each empty Material field a new Material.
    /// </summary>
    static void FillFields()
    {
        // ToList takes the list first, since Get below can make new objects and add them to the
        // scene's list during the loop.
        foreach (MonoBehaviour behaviour in Host.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList())
        {
            // Only public fields that are still null; a field already set, such as the reactor's
            // lvl1, keeps its value, and a field named after no object gets a new bare one.
            foreach (FieldInfo field in behaviour.GetType().GetFields().Where(f => f.GetValue(behaviour) == null))
            {
                if (field.FieldType == typeof(GameObject))
                {
                    field.SetValue(behaviour, Get(field.Name));
                }
                else if (field.FieldType == typeof(Material))
                {
                    field.SetValue(behaviour, new Material());
                }
            }
        }
    }
}
