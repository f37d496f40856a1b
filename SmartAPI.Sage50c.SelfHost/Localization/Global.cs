/*
 * Fixed English messages for the API, each a read-only property that returns the same literal on
 * every read.
 */
namespace SmartAPI.Sage50c.SelfHost.Localization
{
    /// <summary>
    /// Messages of the SmartAPI.
    /// </summary>
    public static class Global
    {
        public static string NoProfilesFound => "No profiles found";

        public static string ProfileNotFound => "Profile not found";

        public static string CompanyNotFound => "Company not found";

        public static string ProviderNotFound => "Provider not found";
    }
}
