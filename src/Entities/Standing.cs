using Microsoft.Maui.Graphics;

namespace TornMentEdition.Entities
{
    /// <summary>
    /// The league table of a standings payload.
    /// </summary>
    public class Standing
    {
        public List<Tables> table { get; set; }
    }

    /// <summary>
    /// One row of the league table; the colours are set by ClassificationViewModel.
    /// </summary>
    public class Tables
    {
        public int position { get; set; }
        public Team team { get; set; }
        public int playedGames { get; set; }
        public int goalDifference { get; set; }
        public int points { get; set; }
        public string backcolor { get; set; }
        public string last_1 { get; set; }
        public string last_2 { get; set; }
        public string last_3 { get; set; }
        public string last_4 { get; set; }
        public string last_5 { get; set; }
        public string last_6 { get; set; }
        public Color cColorClassification { get; set; }
        public Color cColorClassificationText { get; set; }
        public Color cBgColor { get; set; }
        public Color cFrColor { get; set; }
        public Color cBgColorGame1 { get; set; }
        public Color cBgColorGame2 { get; set; }
        public Color cBgColorGame3 { get; set; }
        public Color cBgColorGame4 { get; set; }
        public Color cBgColorGame5 { get; set; }
        public Color cBgColorGame6 { get; set; }
    }

    /// <summary>
    /// The team of a standings row.
    /// </summary>
    public class Team
    {
        public int id { get; set; }
        public string name { get; set; }
        public string crestUrl { get; set; }
    }

    /// <summary>
    /// The season of a standings payload.
    /// </summary>
    public class Season
    {
        public int id { get; set; }
    }
}
