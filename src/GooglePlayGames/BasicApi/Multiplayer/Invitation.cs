namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// An invitation to a multiplayer game, as InvitationReceivedDelegate hands it on.
    /// </summary>
    public class Invitation
    {
    }
}
