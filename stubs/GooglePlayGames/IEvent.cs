// Stands in for the Play Games plugin's IEvent, which no registry serves. Nothing calls its members.
namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent
    {
    }
}
