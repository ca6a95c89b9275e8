// Stands in for the Play Games plugin's PlatformConfiguration, which no registry serves. Nothing calls its members.
namespace GooglePlayGames.Native.PInvoke
{
    public abstract class PlatformConfiguration
    {
    }
}
