namespace GooglePlayGames.BasicApi
{
    using System;
    using GooglePlayGames.BasicApi.Multiplayer;

    /// <summary>
    /// Delegate invoked when a game invitation is received.
    /// </summary>
    /// <param name="invitation">The particular invitation received.</param>
    /// <param name="shouldAutoAccept">Whether true if it's safe to automatically accept this invitation.</param>
    public delegate void InvitationReceivedDelegate(Invitation invitation,  bool shouldAutoAccept);
}
