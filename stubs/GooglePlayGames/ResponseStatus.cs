// Stands in for the Play Games plugin's ResponseStatus, which no registry serves. Nothing calls its members.
namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus
    {
    }
}
