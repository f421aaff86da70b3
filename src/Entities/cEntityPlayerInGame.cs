/*
 * One participant in a game: shirt number, flag, name, rating and value, ids for the game and both
 * teams, profile strings, league, season, country and both tactic texts.
 */
using Microsoft.Maui.Graphics;

namespace TornMentEdition.Entities
{
    public class cEntityPlayerInGame
    {
         public string participantNumber	{ get; set; }
         public string participantFlag	{ get; set; }
         public string participantName	{ get; set; }
         public string playerRating	{ get; set; }
         /// <summary>
         /// playervalue and playervaluedecimal are independent, so setting one does not update the
         /// other. A value set only as text leaves the decimal at 0.
         /// </summary>
         public string playervalue { get; set; }
         public decimal playervaluedecimal { get; set; }
          
         public string playerStatus	{ get; set; }
         public int teamid	{ get; set; }
         public int gamesday	{ get; set; }
         public int gameid	{ get; set; }
         public int gamestatus	{ get; set; }
         public int homeid { get; set; }
         public int awayid { get; set; }
         public int playerid	{ get; set; }
         public string playername	{ get; set; }
         public string playerphoto	{ get; set; }
         public string playerlink	{ get; set; }
         public string league	{ get; set; }
         public int season	{ get; set; }
         public string country	{ get; set; }
        public string hometatic { get; set; }
        public string awaytatic { get; set; }


        /// <summary>
        /// Starts false; cerrodesc holds the message when it is set.
        /// </summary>
        public bool cErro { get; set; } = false;
        public string cerrodesc { get; set; }
    }
}
