/*
 * Holds one string constant, a development key, for shared configuration.
 */
namespace Caltezo
{
    public static class RocketConfig
    {
        public const string Appflyer_Dev_Key = "YOUR_APPSFLYER_DEV_KEY";
    }
}
