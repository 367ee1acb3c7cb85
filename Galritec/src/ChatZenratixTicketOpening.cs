/*
 * Picks the support portal, chat and script addresses by reading EnvironmentConfig.IsProduction on
 * every get, so a later switch through EnvironmentConfig.GetShoppingUrl changes what these return.
 */
namespace Galritec
{
    public static class ChatZenratixTicketOpening
    {
        public static string Url1 { 
            get
            {
                if (!EnvironmentConfig.IsProduction)
                    return "https://uat.support-desk.example/ESWPortal";
                else
                return "https://support-desk.example/ESWPortal";
            } }
        public static string Url2 { get
            {
                if (!EnvironmentConfig.IsProduction)
                    return "https://uat.support-chat.example";
                else
                    return "https://support-chat.example";
            } }
        /// <summary>
        /// Same host as Url1 with the bootstrap script path appended; the interpolated strings hold
        /// no placeholders.
        /// </summary>
        public static string UrlJs { get
            {
                if (!EnvironmentConfig.IsProduction)
                    return $"https://uat.support-desk.example/ESWPortal/assets/js/bootstrap.min.js";
                else
                    return $"https://support-desk.example/ESWPortal/assets/js/bootstrap.min.js";
            } }
    }
}
