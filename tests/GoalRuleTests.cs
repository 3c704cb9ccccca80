/*
 * Plays rounds through the Play helpers and checks the rule labels: label1 holds ":done/goal",
 * label4 the moves left, label9 a fraction placed by its digits, and PlayerPrefs the best score.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The rules that collecting dots rests on: goals, moves, label9, best scores.
/// </summary>
public class GoalRuleTests
{
    [Fact]
    public void GoalsWidenMovesFollowAndLabel9MovesWithItsText()
    {
        iGUICode_main main = Game();
        HashSet<float> placements = new HashSet<float>();
        int widest = 0;
        for (int n = 1; n <= 25; n++) {
            (int done, int goal) = Goal();
            // The goal widens by round: at most 6 in rounds 1–2, 12 up to round 9, 18 up to 19,
            // then 7 to 24.
            Assert.InRange(goal, n < 20 ? 1 : 7, n < 3 ? 6 : n < 10 ? 12 : n < 20 ? 18 : 24);
            // Moves are the goal over 6, rounded up: a goal of 13 gives (13 + 5) / 6 = 3.
            Assert.Equal((goal + 5) / 6, Number(main.label4));
            if (n >= 3) {
                widest = System.Math.Max(widest, goal);
            }
            for (int left = goal; left > 0; left -= 6) {
                TapFace(System.Math.Min(left, 6));
                string[] shown = main.label9.label.text.Split('/');
                // "12/18" gives 0.1, "7/12" gives 0.4, and any total under ten gives 0.5.
                float x = int.Parse(shown[1]) < 10 ? 0.5f : int.Parse(shown[0]) < 10 ? 0.4f : 0.1f;
                Assert.Equal(x, main.label9.position.x);
                placements.Add(x);
            }
        }
        Assert.True(widest > 12);
        Assert.Equal(3, placements.Count);
    }

    [Fact]
    public void LastMoveIsNeverSpentOnAWrongFace()
    {
        iGUICode_main main = Game();
        int goal = Goal().goal;
        // Round one's goal is at most 6, so one move is left; any other face must be refused,
        // leaving both labels unchanged.
        string printed = TapFace(goal == 1 ? 2 : 1);
        Assert.DoesNotContain("sideSelected", printed);
        Assert.Equal(":0/" + goal, main.label1.label.text);
        Assert.Equal(":1", main.label4.label.text);
    }

    [Fact]
    public void BestScoreIsReplacedOnlyWhenBeaten()
    {
        iGUICode_main main = Game(("NORMAL_EASY", 0));
        Run("wait 10");
        // With the saved best at 0, ten idle seconds show neither image5 nor label2.
        Assert.False(Shown(main.image5));
        Assert.False(Shown(main.label2));
        Run("click button3", "wait 0.1");
        int points = Goal().goal;
        MeetGoal();
        Run("wait 10");
        Assert.Equal(points, PlayerPrefs.GetInt("NORMAL_EASY"));
        Assert.True(Shown(main.image5));
    }
}
