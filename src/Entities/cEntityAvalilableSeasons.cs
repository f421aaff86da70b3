/*
 * Holds a season name, with cErro and cerrodesc both stored as strings.
 */
namespace TornMentEdition.Entities
{
    public class cEntityAvalilableSeasons
    {
        public string season { get; set; }
        public string cErro { get; set; }
        public string cerrodesc { get; set; }
    }
}
