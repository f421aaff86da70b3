/*
 * Holds the app's settings as strings (version, package, language, logo, names and policy), plus
 * cErro as a boolean error flag and cerrodesc as its description.
 */
namespace TornMentEdition.Entities
{
    public class cEntityAppSettings
    {
        public string App { get; set; }
        public string App_Version { get; set; }
        public string App_Package { get; set; }
        public string App_language { get; set; }
        public string App_logo { get; set; }
        public string App_appname { get; set; }
        public string App_applliga { get; set; }
        public string App_policy { get; set; }
        public bool cErro { get; set; }
        public string cerrodesc { get; set; }
    }
}
