using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game through the player, as a user does.
/// </summary>
static class Play
{
    // The PlayerPrefs file of the running test.
    private static string path;

    /// <summary>
    /// Starts the player on the menu, with these PlayerPrefs saved in a file of the test's own.
    /// </summary>
    public static void Open(params (string key, object value)[] prefs)
    {
        path = Path.Combine(Path.GetTempPath(), "dice-" + Guid.NewGuid() + ".txt");
        PlayerPrefs.filePath = path;
        foreach ((string key, object value) in prefs) {
            if (value is int) {
                PlayerPrefs.SetInt(key, (int)value);
            } else if (value is float) {
                PlayerPrefs.SetFloat(key, (float)value);
            } else {
                PlayerPrefs.SetString(key, (string)value);
            }
        }
        PlayerPrefs.Save();
        Player.Start(path);
    }

    /// <summary>
    /// The game scene with its round started, the help tour already seen.
    /// </summary>
    public static iGUICode_main Game(params (string key, object value)[] prefs)
    {
        Open(prefs);
        PlayerPrefs.SetInt("helpdisplayed", 1);
        Run("click button1", "click button1");
        return iGUICode_main.getInstance();
    }

    /// <summary>
    /// Runs the commands and gives what they printed.
    /// </summary>
    public static string Run(params string[] commands)
    {
        return Capture(() => Array.ForEach(commands, Player.Command));
    }

    public static string Capture(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try {
            action();
        } finally {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    /// <summary>
    /// PlayerPrefs as the file holds them: reads the file again.
    /// </summary>
    public static void Reload()
    {
        PlayerPrefs.filePath = path;
    }

    /// <summary>
    /// Reads label1, ":done/goal".
    /// </summary>
    public static (int done, int goal) Goal()
    {
        string[] parts = iGUICode_main.getInstance().label1.label.text.TrimStart(':').Split('/');
        return (int.Parse(parts[0]), int.Parse(parts[1]));
    }

    public static int Number(iGUI.iGUIElement label)
    {
        return int.Parse(label.label.text.TrimStart(':').Split(':')[0]);
    }

    public static bool Shown(iGUI.iGUIElement element)
    {
        return element.enabled && element.opacity > 0;
    }

    /// <summary>
    /// Taps the face worth value, turning the die half round first where that face looks away.
    /// </summary>
    public static string TapFace(int value)
    {
        Transform face = GameObject.Find("Cube" + value).transform;
        if (face.position.z > 0.25f) {
            Run("drag 0 0 0 7.3", "wait 2");
        }
        return Run(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", face.position.x * 1.2f, face.position.y * 1.2f));
    }

    /// <summary>
    /// Meets the goal: faces of 6 while more is left, then the rest.
    /// </summary>
    public static string MeetGoal()
    {
        (int done, int goal) = Goal();
        string printed = "";
        int left = goal - done;
        for (; left > 6; left -= 6) {
            printed += TapFace(6);
        }
        return printed + TapFace(left);
    }
}
