// Stands in for the Play Games plugin's Status, which no registry serves. Nothing calls its members.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }
}
