/*
 * Checks which Play Games client activation picks: in the editor the dummy client fails sign-in
 * and score posts at once, and off the editor sign-in succeeds only after a short wait.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The Play Games plugin's choice of client.
/// </summary>
public class PluginTests
{
    [Fact]
    public void EditorGetsDummyClientAndPhoneGetsAndroidClient()
    {
        Open();
        bool? signedIn = null, posted = null;
        try {
            Application.isEditor = true;
            PlayGamesPlatform.Activate();
            string printed = Capture(() => {
                Social.localUser.Authenticate(success => signedIn = success);
                Social.ReportScore(5, "LEADERBOARD_ID_TRIAL_EASY", success => posted = success);
            });
            Assert.Contains("DummyClient", printed);
            Assert.False(signedIn);
            Assert.False(posted);
        } finally {
            Application.isEditor = false;
        }

        // signedIn is reset so that the Null check proves this callback has not run yet, since it
        // only arrives after the wait.
        PlayGamesPlatform.Activate();
        signedIn = null;
        Social.localUser.Authenticate(success => signedIn = success);
        Assert.Null(signedIn);
        Run("wait 0.02");
        Assert.True(signedIn);
        Assert.True(Social.localUser.authenticated);
    }
}
