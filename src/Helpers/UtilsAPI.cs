namespace TornMentEdition.Helpers
{
    /// <summary>
    /// Base addresses of the servers the app reads from; every request is built on them.
    /// </summary>
    public static class UtilsAPI
    {
        /// <summary>
        /// The app's web API.
        /// </summary>
        public static string apilocal = "https://webservice.example";

        /// <summary>
        /// The news feed.
        /// </summary>
        public static string apinews = "https://news.google.com";
    }
}
