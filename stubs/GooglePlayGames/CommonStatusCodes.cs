// Stands in for the Play Games plugin's CommonStatusCodes, which no registry serves. Nothing calls its members.
namespace GooglePlayGames.BasicApi
{
    public enum CommonStatusCodes
    {
    }
}
