namespace TornMentEdition.ConsultasAPI
{
    /// <summary>
    /// The match days of the web API's match-days answer.
    /// </summary>
    public class EditarLigaUCL
    {
        public class Container
        {
            public List<Day> Days { get; set; }
        }

        public class Day
        {
            public string Date { get; set; }
            public string MatchDay { get; set; }
            public List<Game> Games { get; set; }
        }

        public class Game
        {
            public string Stadium { get; set; }
            public string City { get; set; }
        }
    }
}
