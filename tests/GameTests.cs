/*
 * Each test sets PlayerPrefs and scenes up through the Play helpers, then drives the game with the
 * player's text commands: clicks, taps, drags, waits and escape. It then checks GUI elements,
 * printed output, PlayerPrefs and the cube faces of the die. Time passes only in frames: `wait S`
 * runs Math.Round(S / 0.02) frames of Player's fixed Time.deltaTime. The strings returned by Run
 * are searched for the lines the stubs print, such as "sound: NAME".
 */
using System;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The jobs of the game, scene 1.
/// </summary>
public class GameTests
{
    [Fact]
    public void SceneStartsFromPlayerPrefs()
    {
        // The pairs are PlayerPrefs keys with int, float or string values; mute 1 shows up below
        // as volume 0 and the soundOff image.
        Open(("mode", "normal mode"), ("difficulty", 2), ("time", 3f), ("mute", 1));
        Run("click button1");
        iGUICode_main main = iGUICode_main.getInstance();
        Assert.InRange(Goal().goal, 1, 6);
        Assert.Equal(":1", main.label4.label.text);
        Assert.Equal("soundOff", main.button8.label.image.name);
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Shown(main.container2));
        Assert.False(Shown(main.panel2));

        Run("click button1");
        Assert.Equal(2, Number(main.label5));
        // wait 3 runs Math.Round(3 / 0.02) = 150 frames, more than the 2 the clock shows, after
        // which NORMAL_HARD must exist.
        Run("wait 3");
        Assert.True(PlayerPrefs.HasKey("NORMAL_HARD"));
    }

    [Fact]
    public void HelpTourStepsToTheStartPanel()
    {
        Open();
        Run("click button1");
        iGUICode_main main = iGUICode_main.getInstance();
        Run("click button9");
        Assert.StartsWith("Dice:", main.label12.label.text);
        // The iGUI stub's positionTo sets the position at once, so the target can be compared
        // exactly right after the click.
        Assert.Equal(0.145f, main.image7.position.x);
        Run("click button9", "click button9", "click button9", "click button9", "click button9");
        Assert.StartsWith("Touch the side", main.label12.label.text);
        Assert.False(Shown(main.panel2));
        Run("click button9");
        Reload();
        Assert.True(Shown(main.panel2));
        Assert.False(Shown(main.container2));
        Assert.Equal(1, PlayerPrefs.GetInt("helpdisplayed"));
    }

    [Fact]
    public void StartButtonStartsTheRound()
    {
        Open(("helpdisplayed", 1));
        Run("click button1");
        iGUICode_main main = iGUICode_main.getInstance();
        Assert.False(main.started);
        Run("click button1");
        Assert.True(main.started);
        Assert.Equal(main.hiddenPosition, main.panel2.position);
        Assert.Equal(8, Number(main.label5));
    }

    [Fact]
    public void DragTurnsTheDieAndTheSpinSlowsUntilTheNextTouch()
    {
        Game();
        // Cube1 sits at (0, 0, -0.5) and Cube6 at (0, 0, 0.5), opposite faces of the die, so at
        // the start their dot product is -0.25.
        Transform front = GameObject.Find("Cube1").transform, back = GameObject.Find("Cube6").transform;
        Vector3 before = front.position;
        // drag gives three frames: Began at (0, 0), Moved to (0, 3) with delta (0, 3), then Ended
        // at (0, 3).
        Run("drag 0 0 0 3");
        Vector3 dragged = front.position;
        // Math.Round(0.02 / 0.02) = 1, so exactly one frame.
        Run("wait 0.02");
        Vector3 spun = front.position;
        Run("wait 0.02");
        Vector3 slowed = front.position;
        Assert.True(Turn(before, dragged) > 5);
        // The spin goes on after the finger lifts, but the second free frame turns the die less
        // than the first, by at least 0.01 degrees.
        Assert.InRange(Turn(spun, slowed), 0.01, Turn(dragged, spun) - 0.01);
        // The die turns as a whole about the origin: the front face stays 0.5 from it, and it
        // stays opposite the back face, with a dot product of -0.5 × 0.5 = -0.25.
        Assert.Equal(0.5, Math.Sqrt(Dot(slowed, slowed)), 4);
        Assert.Equal(-0.25, Dot(slowed, back.position), 4);
        // The tap's touch stops the spin; only the frame on which it lets go turns the die on.
        Run("tap 3 3");
        Assert.InRange(Turn(slowed, front.position), 0.01, Turn(spun, slowed) - 0.01);
    }

    private static double Dot(Vector3 a, Vector3 b)
    {
        return a.x * b.x + a.y * b.y + a.z * b.z;
    }

    /// <summary>
    /// Both points lie 0.5 from the origin, so their dot product divided by 0.25 is the cosine of
    /// the angle between them. For example, (0, 0, -0.5) and (0, 0.5, 0) give 0 and so 90 degrees.
    /// The clamp keeps rounding just past ±1 from turning Acos into NaN.
    /// </summary>
    private static double Turn(Vector3 a, Vector3 b)
    {
        return Math.Acos(Math.Clamp(Dot(a, b) / 0.25, -1, 1)) * 180 / Math.PI;
    }

    [Fact]
    public void TappingTheFaceWorthTheGoalMeetsIt()
    {
        iGUICode_main main = Game();
        int goal = Goal().goal;
        string printed = TapFace(goal);
        Assert.Contains("sound: goalMet", printed);
        Assert.Contains("Sbutton1_Click", printed);
        Assert.False(Shown(main.image4));
        Assert.Equal(":" + goal, main.label3.label.text);
        Assert.Equal(goal + "/" + goal, main.label9.label.text);
        Assert.True(Shown(main.label9));
        Assert.Equal(0, Goal().done);
        Assert.NotEqual(goal, Goal().goal);
    }

    [Fact]
    public void TimeOutShowsPointsSavesBestAndPostsIt()
    {
        Open(("logged", "True"), ("difficulty", 1), ("helpdisplayed", 1));
        Run("click button1", "click button1");
        iGUICode_main main = iGUICode_main.getInstance();
        Assert.Equal(5, Number(main.label5));
        Run("wait 1");
        Assert.Equal(4, Number(main.label5));
        int points = Goal().goal;
        MeetGoal();
        // 300 frames; AudioSource.PlayOneShot prints "sound: gameFinished" unless the source is
        // muted or the volume is 0.
        Assert.Contains("sound: gameFinished", Run("wait 6"));
        Assert.Equal("0:00", main.label5.label.text);
        Assert.Equal(points + " pts", main.label8.label.text);
        Assert.Equal(main.visiblePosition, main.panel3.position);
        Assert.Equal(points, PlayerPrefs.GetInt("NORMAL_NORMAL"));
        Assert.True(Shown(main.image5));
        Assert.True(Shown(main.label2));
        Run("click button4");
        // The Android client prints each leaderboard as "id: best". The line is looked for in the
        // output of the second click.
        Assert.Contains("LEADERBOARD_ID_NORMAL_NORMAL: " + points, Run("click button4"));
    }

    [Fact]
    public void ContinueStartsANewRound()
    {
        iGUICode_main main = Game();
        MeetGoal();
        // 500 frames.
        Run("click button7", "wait 10");
        Assert.False(main.started);
        Run("click button3");
        Assert.True(main.started);
        Assert.Equal(":0", main.label3.label.text);
        Assert.InRange(Goal().goal, 1, 6);
        Assert.Equal("+3", main.button7.label.text);
        Assert.Equal(3, main.availableAdditionalMoves);
    }

    [Fact]
    public void ExtraMovesAddAMoveThreeARound()
    {
        iGUICode_main main = Game();
        Run("click button7");
        Assert.Equal(":2", main.label4.label.text);
        Assert.Equal("+2", main.button7.label.text);
        int goal = Goal().goal, wrong = goal == 1 ? 2 : 1;
        Assert.Contains("sound: sideSelected", TapFace(wrong));
        Assert.Equal(":" + wrong + "/" + goal, main.label1.label.text);
        Assert.Equal(":1", main.label4.label.text);
        Run("click button7", "click button7", "click button7");
        Assert.Equal(":3", main.label4.label.text);
        Assert.Equal("+0", main.button7.label.text);
    }

    [Fact]
    public void EscapePausesAndMenuButtonsGoBack()
    {
        iGUICode_main main = Game();
        Run("key escape");
        Assert.True(Shown(main.panel4));
        string clock = main.label5.label.text;
        Run("wait 1");
        Assert.Equal(clock, main.label5.label.text);
        // Five frames are enough for the clock to move on once the pause panel is gone.
        Run("click button6", "wait 0.1");
        Assert.False(Shown(main.panel4));
        Assert.NotEqual(clock, main.label5.label.text);
        Run("key escape", "click button5");
        // Box is only built for scene 0, and loading a level clears every object, so finding it
        // shows the menu scene is up.
        Assert.NotNull(GameObject.Find("Box"));

        Game();
        Run("wait 10", "click button4");
        Assert.NotNull(GameObject.Find("Box"));
    }

    [Fact]
    public void SoundButtonMutesAndUnmutesAll()
    {
        iGUICode_main main = Game();
        Run("click button8");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("soundOff", main.button8.label.image.name);
        Assert.Equal(1, PlayerPrefs.GetInt("mute"));
        // With the listener volume at 0, PlayOneShot prints nothing, so no "sound:" line may
        // appear even when the goal is met.
        Assert.DoesNotContain("sound:", TapFace(Goal().goal));
        Run("click button8");
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal("soundOn", main.button8.label.image.name);
        Assert.Equal(0, PlayerPrefs.GetInt("mute"));
        Assert.Contains("sound: goalMet", TapFace(Goal().goal));
    }

    [Fact]
    public void TimeTrialHasOneClockForTheRound()
    {
        iGUICode_main main = Game(("mode", "time trial"), ("difficulty", 2));
        Assert.Equal(39, Number(main.label5));
        Run("wait 5");
        MeetGoal();
        // Time trial keeps one clock for the whole round: meeting the goal does not reset it. The
        // 39 seconds less the 5 waited, and the frames the taps take, leave it between 30 and 34.
        Assert.InRange(Number(main.label5), 30, 34);
        Run("wait 30");
        Assert.True(main.started);
        // About 4 seconds were left after the 30-second wait, so 5 more run the clock out and end
        // the round.
        Run("wait 5");
        Assert.False(main.started);
        Assert.True(PlayerPrefs.HasKey("TRIAL_HARD"));
    }
}
