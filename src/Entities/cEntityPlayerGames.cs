/*
 * One game row for a player on a team: ids, stats and line-up strings, team names, date, scores,
 * season, an error flag and a background colour.
 */
using Microsoft.Maui.Graphics;

namespace TornMentEdition.Entities
{
    public class cEntityPlayerGames
    {
         
        public int gameid { get; set; }
        public int matchday { get; set; }
        public int team_id { get; set; }
        public string player_stats { get; set; }
        public string Inicial_sub { get; set; }
        public string games_namehome { get; set; }
        public string games_nameqway { get; set; }
        public string games_date { get; set; }
        /// <summary>
        /// Goals are ints here, while games_result and most other entities keep scores as strings.
        /// </summary>
        public int games_goalshome { get; set; }
        public int games_goalsaway { get; set; }
        public string games_result { get; set; }
        public int season { get; set; }

        public bool cErro { get; set; } = false;
        public string cerrodesc { get; set; }
        public Color cBgColor { get; set; }
    }
}
