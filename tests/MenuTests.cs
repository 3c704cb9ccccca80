/*
 * Starts the menu scene with its own PlayerPrefs file, drives it by clicks, drop-down picks and
 * keys, and checks the labels, panels and visibility it shows. Reload reads the file again after
 * each change, so each check covers the value the menu saved, not one only held in memory. Tests
 * that set Application.isEditor put it back in finally, because engine state is static and shared
 * by the next test.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The jobs of the menu, scene 0.
/// </summary>
public class MenuTests
{
    [Fact]
    public void MenuOpensWithSavedDifficultyModeAndVolume()
    {
        // With no saved prefs, the menu itself writes the defaults to the file.
        Open();
        Reload();
        Assert.Equal(0, PlayerPrefs.GetInt("difficulty"));
        Assert.Equal(9f, PlayerPrefs.GetFloat("time"));
        Assert.Equal("normal mode", PlayerPrefs.GetString("mode"));

        Open(("difficulty", 2), ("mode", "time trial"), ("mute", 1));
        iGUICode_menu menu = iGUICode_menu.getInstance();
        Assert.Equal("Hard", menu.button5.label.text);
        Assert.Equal("Time trial", menu.button6.label.text);
        Assert.Equal(0f, AudioListener.volume);
        Transform box = GameObject.Find("Box").transform;
        float turned = box.eulerAngles.x;
        Run("wait 1");
        // The box turns about x at 10 degrees a second, compared to two decimals.
        Assert.Equal(turned + 10, box.eulerAngles.x, 2);
    }

    [Fact]
    public void DifficultyStepsAndIsPicked()
    {
        Open();
        iGUICode_menu menu = iGUICode_menu.getInstance();
        // Each click steps Easy → Normal → Hard → Easy, starting from the default index 0; the
        // time follows as 9 minus 3 per index, so Hard (2) gives 3.
        foreach ((string label, int index, float time) in new[] { ("Normal", 1, 6f), ("Hard", 2, 3f), ("Easy", 0, 9f) }) {
            Run("click button5");
            Reload();
            Assert.Equal(label, menu.button5.label.text);
            Assert.Equal(index, PlayerPrefs.GetInt("difficulty"));
            Assert.Equal(time, PlayerPrefs.GetFloat("time"));
        }
        // Picking index 2 from the list sets the same difficulty and time as the button does.
        Run("select dropDownList1 2");
        Reload();
        Assert.Equal("Hard", menu.button5.label.text);
        Assert.Equal(3f, PlayerPrefs.GetFloat("time"));
    }

    [Fact]
    public void ModeTogglesAndIsPicked()
    {
        Open();
        iGUICode_menu menu = iGUICode_menu.getInstance();
        // The button shows the mode capitalised, while the saved string stays lower case.
        Run("click button6");
        Reload();
        Assert.Equal("Time trial", menu.button6.label.text);
        Assert.Equal("time trial", PlayerPrefs.GetString("mode"));
        Run("click button6");
        Reload();
        Assert.Equal("Normal mode", menu.button6.label.text);
        Assert.Equal("normal mode", PlayerPrefs.GetString("mode"));
        Run("select dropDownList2 1");
        Reload();
        Assert.Equal("time trial", PlayerPrefs.GetString("mode"));
    }

    [Fact]
    public void SignInShowsTheLeaderboardsButton()
    {
        Open();
        iGUICode_menu menu = iGUICode_menu.getInstance();
        Assert.True(Shown(menu.button3));
        Assert.False(Shown(menu.button4));
        Run("click button3");
        Reload();
        Assert.Equal("True", PlayerPrefs.GetString("logged"));
        // Once signed in, the sign-in button gives way to the leaderboards button.
        Assert.False(Shown(menu.button3));
        Assert.True(Shown(menu.button4));

        Open(("logged", "True"));
        Assert.True(Shown(iGUICode_menu.getInstance().button4));
        try {
            // In the editor the saved sign-in is not honoured: button3 shows again and button4
            // stays hidden.
            Application.isEditor = true;
            Open(("logged", "True"));
            Assert.True(Shown(iGUICode_menu.getInstance().button3));
            Assert.False(Shown(iGUICode_menu.getInstance().button4));
        } finally {
            Application.isEditor = false;
        }
    }

    [Fact]
    public void LeaderboardsButtonShowsThem()
    {
        Open(("logged", "True"));
        Assert.Contains("Leaderboards:", Run("click button4"));
    }

    [Fact]
    public void PanelsOpenAndClose()
    {
        Open();
        iGUICode_menu menu = iGUICode_menu.getInstance();
        Run("click button2");
        Assert.True(Shown(menu.panel1));
        Run("click button8");
        Assert.False(Shown(menu.panel1));
        Run("click button9");
        Assert.True(Shown(menu.panel2));
        Run("click button10");
        Assert.False(Shown(menu.panel2));
        // Escape on the menu opens panel1 again, after both panels have been closed.
        Run("key escape");
        Assert.True(Shown(menu.panel1));
    }

    [Fact]
    public void PlayLoadsTheGame()
    {
        Open();
        Run("click button1");
        // Box belongs only to the menu scene and Cube6 only to the game, so together they prove
        // the scene changed.
        Assert.Null(GameObject.Find("Box"));
        Assert.NotNull(GameObject.Find("Cube6"));
        Assert.StartsWith(":0/", iGUICode_main.getInstance().label1.label.text);
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        Open();
        Run("click button7");
        Assert.True(Engine.quit);
    }
}
