// Stands in for the Play Games plugin's Invitation, which no registry serves. Nothing calls its members.
namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }
}
