/*
 * One ranked player row: game, player and team ids, names, logo, number, stats, position, photo,
 * nationality, birth date, rank, game count and rating totals.
 */
using Microsoft.Maui.Graphics;

namespace TornMentEdition.Entities
{
    public class cEntityTopPlayers
    {
        public int game_id { get; set; }
        public int player_id { get; set; }
        public int TEAM_ID { get; set; }
        public string team_name { get; set; }
        public string team_logo { get; set; }
        public int player_nr { get; set; }
        public string player_name { get; set; }
        public string player_value { get; set; }
        public string player_stats { get; set; }
        public string POSITION { get; set; }
        public string photo_url { get; set; }
        public string nationality { get; set; }
        public string dateOfBirth_Alpha { get; set; }
        public int pos { get; set; }
        public int totalgames { get; set; }
        /// <summary>
        /// Total and average are both stored, and nothing here derives one from the other. A total
        /// of 21 over 3 games leaves the average at 0 until 7 is set.
        /// </summary>
        public decimal totalclassification { get; set; }
        public decimal averageclassification { get; set; }


        public Color cBgColor { get; set; }
        public Color cFrColor { get; set; }

        /// <summary>
        /// Has no initialiser, but a bool defaults to false.
        /// </summary>
        public bool cErro { get; set; }
        public string cerrodesc { get; set; }
    }
}
