/*
 * Collects comparison figures for the two teams of one game. Possession, goal and goal-timing
 * figures are strings; team values and form are decimals. Five lists of cEntityGames.Fixture,
 * brought in through the static using, hold earlier matches, including head-to-head games.
 */
using System.Collections.Generic;
using TornMentEdition.Entities;
using static TornMentEdition.Entities.cEntityGames;

namespace TornMentEdition.Entities
{
    public class cEntityGlobalGameStatistics
    {
        public int gameid { get; set; }
        /// <summary>
        /// Each figure comes in variants, plain and Tot, or home and all. The variants are separate
        /// strings filled independently, and none is derived from another here.
        /// </summary>
        public string home_team_homePossesion { get; set; }
        public string home_team_homePossesionTot { get; set; }

        public string home_team_allPossesion { get; set; }
        
        public string away_team_homePossesion { get; set; }
        public string away_team_homePossesionTot { get; set; }

        public string away_team_allPossesion { get; set; }

        public string home_golosmarcados { get; set; }
        public string home_golossofridos { get; set; }
        public string home_golosmarcadosTot { get; set; }
        public string home_golossofridosTot { get; set; }

        public string away_golosmarcados { get; set; }
        public string away_golossofridos { get; set; }
        public string away_golosmarcadosTot { get; set; }
        public string away_golossofridosTot { get; set; }

        public string home_team_homegoalstenps { get; set; }
        public string home_team_allgoalstenps { get; set; }


        public string away_team_homegoalstenps { get; set; }
        public string away_team_allgoalstenps { get; set; }


        /// <summary>
        /// Value and form figures are decimal and default to 0. The valuelast pair sets 0
        /// explicitly, which matches that default, so a 0 cannot be told apart from a field that
        /// was never filled.
        /// </summary>
        public decimal home_team_value { get; set; }
        public decimal away_team_value { get; set; }

        public decimal away_formTot { get; set; }
        public decimal home_formTot { get; set; }

        public decimal home_team_valuelast { get; set; } = 0;
        public decimal away_team_valuelast { get; set; } = 0;

        /// <summary>
        /// The five fixture lists start empty rather than null, so a view can bind or count them
        /// even when none were loaded.
        /// </summary>
        public List<Fixture> _ReturnLastHomeGames { get; set; } = new List<Fixture>();
        public List<Fixture> _ReturnAllHomeGames { get; set; } = new List<Fixture>();
        public List<Fixture> _ReturnLastAwayGames { get; set; } = new List<Fixture>();
        public List<Fixture> _ReturnAllAwayGames { get; set; } = new List<Fixture>();
        public List<Fixture> _ReturnHeadToHead { get; set; } = new List<Fixture>();


    }
}
