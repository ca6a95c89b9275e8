using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Delegate for listening to events about invitations being received.
    /// </summary>
    public delegate void InvitationReceivedDelegate(Invitation invitation,
        bool shouldAutoAccept);
}
