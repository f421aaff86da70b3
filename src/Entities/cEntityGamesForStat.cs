/*
 * Holds one match for a statistics view: names, date, time and scores as strings, logos, both
 * player lists, an event list and tactic texts, with an error flag.
 */
using System.Collections.Generic;

namespace TornMentEdition.Entities
{
    public class cEntityGamesForStat
    {
        public int games_id { get; set; }
        public string games_namehome { get; set; }
        public string games_nameqway { get; set; }
        public string games_date { get; set; }
        public string games_time { get; set; }
        public string games_goalshome { get; set; }
        public string games_goalsaway { get; set; }
        public string games_golsawayhalf { get; set; }
        public string games_goalshomehalf { get; set; }
        public string team_logo_home { get; set; }
        public string team_logo_away { get; set; }

        /// <summary>
        /// All three lists start empty, so callers can add to them or iterate them without null
        /// checks; awaylayers is the property's name as spelled.
        /// </summary>
        public List<cEntityPlayerInGame> homeplayers { get; set; } = new List<cEntityPlayerInGame>();
        public List<cEntityPlayerInGame> awaylayers { get; set; } = new List<cEntityPlayerInGame>();
        public List<cEntityMinutoJogo> gamehistory { get; set; } = new List<cEntityMinutoJogo>();
        public string hometatic { get; set; }
        public string awaytatic { get; set; }
        
        public bool cErro { get; set; } = false;
        public string cerrodesc { get; set; }
    }
}
