/*
 * Top-level fixture-list container and a link-only Competition; Fixture resolves to
 * cEntityGames.Fixture through the static using.
 */
using System.Collections.Generic;
using static TornMentEdition.Entities.cEntityGames;

namespace TornMentEdition.Entities
{
    public class cjogosdia
    {
        public dynamic timeFrameStart { get; set; }
        public dynamic timeFrameEnd { get; set; }

        public int count { get; set; }
        /// <summary>
        /// Starts null, unlike the list in the nested cEntityGames.cjogosdia.
        /// </summary>
        public IList<Fixture> fixtures { get; set; }

    }

    public class Competition
    {
        public string href { get; set; }
    }
}
