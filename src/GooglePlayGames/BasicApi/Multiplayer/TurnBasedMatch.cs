namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// A turn-based match, as MatchDelegate hands it on.
    /// </summary>
    public class TurnBasedMatch
    {
    }
}
