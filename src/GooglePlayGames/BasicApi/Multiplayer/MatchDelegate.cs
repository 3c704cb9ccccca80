namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// Delegate invoked when a match needs to be handled by a game.
    /// </summary>
    /// <param name="match">A match which requires response.</param>
    /// <param name="shouldAutoLaunch">Whether true 
    /// if it's safe to automatically launch this match.</param>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
